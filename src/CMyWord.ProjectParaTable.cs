/*
 * Private nested helper of CMyWord that pairs a display label with its value; both can still be
 * changed after construction.
 */
using Aspose.Words;
using Aspose.Words.Tables;

namespace OBROVIA
{
    public partial class CMyWord
    {
        private class ProjectParaTable
        {
            public ProjectParaTable(string displayName, string displayValue)
            {
                DisplayName = displayName;
                DisplayValue = displayValue;
            }
            public string DisplayName { get; set; }
            public string DisplayValue { get; set; }
        }
    }
}
