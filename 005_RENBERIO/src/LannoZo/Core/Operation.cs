/*
 * Turns a comparison code into its Russian wording. "=" and "$" both mean "равно" and "#" means
 * "не равно"; the rest cover less-than and greater-than comparisons. Any unknown code, including
 * null, is returned unchanged.
 */
namespace RENBERIO.LannoZo.Core
{
    public static class Operation
    {
        public static string GetNameOp(string kod)
        {
            string name = kod;
            switch (kod)
            {
                case "=":
                case "$":
                    name = "равно";
                    break;
                case "<":
                    name = "меньше";
                    break;
                case "<=":
                    name = "меньше или равно";
                    break;
                case ">":
                    name = "больше";
                    break;
                case ">=":
                    name = "больше или равно";
                    break;
                case "#":
                    name = "не равно";
                    break;
            }

            return name;
        }
    }
}
