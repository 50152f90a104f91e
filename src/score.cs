using UnityEngine;
using TMPro;


public class score : MonoBehaviour
{
    TextMeshProUGUI _text;
    // Start is called before the first frame update
    void Start()
    {
        _text = transform.GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        // Redrawn every frame from the static score; <br> moves the number to a second line.
        _text.SetText(string.Format("Score <br> {0}", score_script._score), true);
    }
}
