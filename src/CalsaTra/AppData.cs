/*
 * Carries four boolean options; a new instance has clipboard on and the other three off.
 */
namespace CalsaTra
{
    public class AppData
    {
        public bool clipboard;
        public bool whitebackground;
        public bool blackforeground;
        public bool grayscale;

        public AppData()
        {
            clipboard = true;
            whitebackground = false;
            blackforeground = false;
            grayscale = false;
        }
    }
}
