/*
 * Integer parsing with a fallback.
 */
namespace BrileVel.Utility {
    /// <summary>
    /// 类型转换
    /// </summary>
    public static class TypeParse {
        /// <summary>
        /// 把对象的文本转为整数，不能转换时返回缺省值
        /// </summary>
        public static int StrToInt(object expression, int defValue) {
            int value;
            // null gives defValue, as does any text int.TryParse rejects: "12" gives 12, "1.5"
            // gives defValue.
            return expression != null && int.TryParse(expression.ToString(), out value) ? value : defValue;
        }
    }
}
