// Stand-in for the maker's TGMTcs library (not to be had): written from its callers in this repo.
using System.Globalization;
using System.Linq;
using System.Text;

namespace TGMTcs
{
    public class TGMTutil
    {
        /// <summary>
        /// "Nguyễn Văn Đức" gives "Nguyen Van Duc"; null stays null.
        /// </summary>
        public static string RemoveVNaccent(string text)
        {
            if (text == null)
                return null;
            string letters = new string(text.Normalize(NormalizationForm.FormD)
                .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray());
            return letters.Normalize(NormalizationForm.FormC).Replace('đ', 'd').Replace('Đ', 'D');
        }
    }
}
