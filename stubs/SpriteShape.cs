// Stand-in for the 2D SpriteShape package: a renderer that draws nothing.
namespace UnityEngine.U2D;

public class SpriteShapeRenderer : Component { }
