/*
 * String values for AccessControlEventArgs.action. Form1 compares them with ==, so matching is
 * exact and case-sensitive. Being const, they are copied into callers at compile time.
 */
namespace PushSDK
{
    public class BoardActions
    {
        public const string Normal = "Normal";
        public const string CardAppear = "CardAppear";
        public const string ButtonPressed = "ButtonPressed";
        public const string BoardError = "BoardError";
        public const string Query = "Query";
        public const string Count = "Count";
        public const string Registry = "Registry";
        public const string Checkin = "Checkin";
        public const string ReturnCMD = "ReturnCMD";
    }
}
