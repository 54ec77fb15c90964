// Stand-in for Unity's engine (UnityEngine): art is not drawn here; a sprite only holds its name.
namespace UnityEngine
{
    public class Sprite
    {
        public string name;
    }
}
