/*
 * Holds an error code and description, and its ToString builds the display text by filling a
 * format string, with the code at {0} and the description at {1}.
 */
using System.Windows.Forms;

namespace IPPHONE4WINDOWS
{
    public class ErrorListBoxItem
    {
        private int Code;
        private string Desc;
        private string Message;
        public ErrorListBoxItem(int Code, string Desc)
        {
            this.Message = "Unfortunately, an error occured when retrieving data, code: {0}, desc {1}. Please, try again.";
            this.Code = Code;
            this.Desc = Desc;
        }
        /// <summary>
        /// MessageFormat should reference only {0} and {1}; a higher placeholder index throws
        /// FormatException when ToString runs, not here.
        /// </summary>
        public ErrorListBoxItem(string MessageFormat, int Code, string Desc)
        {
            this.Message = MessageFormat;
            this.Code = Code;
            this.Desc = Desc;
        }

        public override string ToString()
        {
            return string.Format(Message, Code, Desc);
        }
    }
}
