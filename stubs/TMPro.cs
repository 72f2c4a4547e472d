// Stands in for the Unity engine's TextMeshPro text: only the member that src/ calls.
namespace TMPro
{
    public class TextMeshProUGUI
    {
        public string text;
    }
}
