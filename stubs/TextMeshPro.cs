// Stand-in for TextMesh Pro's UI text: the HUD renderer writes "name: text" at the end of a frame where the text changed.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        /// <summary>
        /// A plain field here, unlike TextMesh Pro's property, which flags a redraw.
        /// </summary>
        public string text;
        string shown;

        internal void Render()
        {
            if (text != shown)
            {
                System.Console.WriteLine(gameObject.name + ": " + text);
                shown = text;
            }
        }
    }
}
