// A plain stand-in for Unity's UI image: nothing is drawn.
namespace UnityEngine.UI;

public class Image : Behaviour
{
    public Color color = new Color(1, 1, 1, 1);
}
