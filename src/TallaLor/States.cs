namespace TallaLor
{
    /// <summary>
    /// A person's check-in state. Every out-state holds "Ra", which LoadPersons matches with LIKE.
    /// </summary>
    public class States
    {
        public const string Vao = "Vào";
        public const string Ra = "Ra";
        public const string RaNgoaiLe = "Ra ngoại lệ";
    }

    public class Dates
    {
        public const string ddMMyyyy = "dd/MM/yyyy";
    }
}
