// Stand-in for Unity, which can't be had here: a UI label, without rendering.
namespace UnityEngine.UI
{
    /// <summary>
    /// A UI label.
    /// </summary>
    public class Text : Behaviour
    {
        /// <summary>
        /// The label's text.
        /// </summary>
        public string text { get; set; }
    }
}
