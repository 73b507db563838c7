namespace BriraRa.Project.General
{
    public class GlobalSettingSavedEventArgs : SettingSavedEventArgs
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalSettingSavedEventArgs"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public GlobalSettingSavedEventArgs(string key, string value)
            : base(key, value)
        {

        }

    }

}
