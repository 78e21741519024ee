/*
 * Anything that can show a string; DisplayTextSetter writes the string into a UI Text.
 */
namespace WelbeVel.UI
{
    public interface IDisplayTextSetter
    {
        void SetDisplay(string text);
    }
}
