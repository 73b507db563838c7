/*
 * Flag helpers for OpenFileSetOptions: test whether all given bits are set, and set or clear bits
 * in place.
 */
namespace BriraRa.Project.Selection
{
    public static class OpenFileSetOptionsExtensions
    {
        public static bool HasOption(this OpenFileSetOptions self, OpenFileSetOptions test)
        {
            // True only if every bit of test is set in self, so a test value of zero always
            // returns true.
            return ((self & test) == test);
        }

        /// <summary>
        /// The ref receiver lets the method change the caller's variable itself.
        /// </summary>
        public static void SetOption(this ref OpenFileSetOptions self, OpenFileSetOptions option, bool newValue)
        {
            if (newValue)
                self = self | option;
            else
                self = self & (~option);
        }
    }
}
