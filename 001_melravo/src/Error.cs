/*
 * Keeps a single process-wide last error code in a static field and turns it into a readable
 * message. Callers set Code, then check IsError or read Message. The code stays until something
 * sets it again, including setting it back to None.
 */
namespace melravo 
{
    public enum ErrorCode
    {
        None,
        FileDoesNotExist,
        NullPtr,
        UnableToReadFile,
        WriteProtected,
        Unknown,
        InvalidData,
    }

    public class Error
    {
        private static ErrorCode nLast = ErrorCode.None;
        public Error(){}

        public static bool IsError
        {
            get { return (nLast != ErrorCode.None); }
        }

        public static ErrorCode Code
        {
            get { return nLast; }
            set { if (nLast != value) nLast = value; }
        }

        public static string Message
        {
            get 
            {
                // None, and any code without a case of its own, falls to the default branch.
                switch (nLast)
                {
                    case ErrorCode.FileDoesNotExist: return "File does not exist.";
                    case ErrorCode.NullPtr: return "Pointer is null.";
                    case ErrorCode.UnableToReadFile: return "Problem reading from file.";
                    case ErrorCode.WriteProtected: return "Disk full or write-protected.";
                    case ErrorCode.Unknown: return "Unanticipated or unknown error.";
                    case ErrorCode.InvalidData: return "Invalid data error.";
                    default: return "";
                }
            }
        }
    }
}
