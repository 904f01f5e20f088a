/*
 * Extracts text around marker strings and converts values leniently, treating null as "".
 * GetMidStr combines the two marker searches. The first occurrence of each marker is used,
 * compared ordinally.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 字符串处理
    /// </summary>
    public static class StringOper
    {
        #region 截取
        //标记左边的文字，没有标记返回空
        public static string GetLeftStr(string str, string mark)
        {
            int i = ObjectToString(str).IndexOf(mark, StringComparison.Ordinal);
            return i < 0 ? "" : str.Substring(0, i);
        }

        //左边n个字符，不足n个返回全部
        public static string GetLeftStr(string str, int n)
        {
            str = ObjectToString(str);
            return str.Length <= n ? str : str.Substring(0, n);
        }

        //标记右边的文字，没有标记返回空
        public static string GetRightStr(string str, string mark)
        {
            int i = ObjectToString(str).IndexOf(mark, StringComparison.Ordinal);
            // Returns everything after the end of the first mark, not after its start.
            return i < 0 ? "" : str.Substring(i + mark.Length);
        }

        //开始标记与其后结束标记之间的文字，缺少任一标记返回空
        public static string GetMidStr(string str, string start, string end)
        {
            string right = GetRightStr(str, start);
            return GetLeftStr(right, end);
        }
        #endregion

        #region 转换
        //按分隔符拆成列表，从第startIndex段开始，保留空段；空字符串返回空列表
        public static List<string> StrToList(string str, int startIndex, char separator)
        {
            if (ObjectToString(str) == "") return new List<string>();
            // Empty segments are kept: "a,,b" with startIndex 1 gives ["", "b"]. A startIndex past
            // the last segment gives an empty list.
            return str.Split(separator).Skip(startIndex).ToList();
        }

        //转为整数，不是整数的返回0
        public static int ObjectToInt(object obj)
        {
            int ret;
            // The value is trimmed first, so " 42 " gives 42. "4.2", "abc" and values outside the
            // int range all give 0.
            return int.TryParse(ObjectToString(obj).Trim(), out ret) ? ret : 0;
        }

        //转为字符串，null返回空
        public static string ObjectToString(object obj)
        {
            return obj == null ? "" : obj.ToString();
        }

        //去掉末尾的指定字符
        public static string DelRightChar(string str, char c)
        {
            str = ObjectToString(str);
            // Removes at most one character: "a,," becomes "a,".
            return str.Length > 0 && str[str.Length - 1] == c ? str.Substring(0, str.Length - 1) : str;
        }
        #endregion
    }
}
