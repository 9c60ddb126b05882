/*
 * A mutable close-confirmation message. Whoever handles it can add warning lines or set Cancel to
 * veto closing, and whoever holds it afterwards reads the joined warnings and the flag.
 */
using System;

namespace MainProgram.Common.Messages
{
    public class CloseApplicationConfirmRequestMessage
    {
        #region fields
        private readonly System.Text.StringBuilder _warningTextBuilder;
        #endregion

        #region Constructors
        public CloseApplicationConfirmRequestMessage()
        {
            this._warningTextBuilder = new System.Text.StringBuilder();
            this.Cancel = false;
        }
        #endregion

        #region Interface

        public void AddWarning(string warning)
        {
            // Inserts a newline only between warnings: adding "a" then "b" yields "a", newline,
            // "b", with no trailing newline.
            if (this._warningTextBuilder.Length > 0)
            {
                _warningTextBuilder.Append(Environment.NewLine);
            }
            this._warningTextBuilder.Append(warning);
        }
        #endregion

        #region properties
        public bool Cancel { get; set; }

        /// <summary>
        /// An empty string when no warning was added.
        /// </summary>
        public string Warning
        {
            get
            {
                return this._warningTextBuilder.ToString();
            }
        }
        #endregion
    }
}
