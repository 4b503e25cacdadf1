// Stand-in for the Unity engine: TextAsset, a text or binary file shipped with the game.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] data;

        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { data = bytes; }

        public string text => Encoding.UTF8.GetString(data);

        public override string ToString() => text;
    }
}
