/*
 * Reads, writes and deletes text files after turning backslashes in the path into the platform's
 * separator, and builds a small key=value store on top of them. GetValueFromSimDataFile and
 * SetValueToSimDataFile both read every line in GB2312 and find the first line that starts with
 * the key followed by "=". A set then rewrites the whole file. GetPicSizeStr is the only instance
 * method.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace Common
{
    /// <summary>
    /// 文件读写
    /// </summary>
    public class FileSystemOperation
    {
        #region 文本文件
        //读取整个文件，文件不存在返回空
        public static string ReadSingleFile(string path, string encodingName)
        {
            path = LocalPath(path);
            return File.Exists(path) ? File.ReadAllText(path, Encoding.GetEncoding(encodingName)) : "";
        }

        //按行读取文件，文件不存在返回空列表
        public static List<string> ReadMultiFileToList(string path, string encodingName)
        {
            path = LocalPath(path);
            return File.Exists(path) ? File.ReadAllLines(path, Encoding.GetEncoding(encodingName)).ToList() : new List<string>();
        }

        //重新写入文件
        public static void WriteFile(string path, string text, string encodingName)
        {
            File.WriteAllText(LocalPath(path), text, Encoding.GetEncoding(encodingName));
        }

        //删除文件
        public static void DeleteFile(string path)
        {
            path = LocalPath(path);
            if (File.Exists(path)) File.Delete(path);
        }
        #endregion

        #region 简单数据文件  每行 键=值
        private const string SIMDATA_ENCODING = "GB2312";

        //读取键的值，文件或键不存在返回空
        public static string GetValueFromSimDataFile(string path, string key)
        {
            List<string> lines = ReadMultiFileToList(path, SIMDATA_ENCODING);
            int i = IndexOfKey(lines, key);
            // Skips the key and its "=": for the line "SET_1=abc" and key "SET_1" (length 5),
            // Substring(6) gives "abc".
            return i < 0 ? "" : lines[i].Substring(key.Length + 1);
        }

        //设置键的值，已有则替换该行，没有则添加一行
        public static void SetValueToSimDataFile(string path, string key, string value)
        {
            List<string> lines = ReadMultiFileToList(path, SIMDATA_ENCODING);
            int i = IndexOfKey(lines, key);
            if (i < 0)
            {
                lines.Add(key + "=" + value);
            }
            else
            {
                lines[i] = key + "=" + value;
            }
            // Every line ends with CRLF, so the last line is terminated too; ReadAllLines does not
            // read it back as an extra empty line.
            WriteFile(path, string.Join("\r\n", lines) + "\r\n", SIMDATA_ENCODING);
        }

        //键所在的行号，没有返回-1
        private static int IndexOfKey(List<string> lines, string key)
        {
            // Adding "=" to the prefix stops key "SET_1" from matching a "SET_10=" line. Only the
            // first match counts, so any later duplicates are neither read nor replaced.
            return lines.FindIndex(line => line.StartsWith(key + "=", StringComparison.Ordinal));
        }
        #endregion

        //图片尺寸  W宽H高S文件大小
        public string GetPicSizeStr(string path)
        {
            path = LocalPath(path);
            using (Image img = Image.FromFile(path))
            {
                // For an 800x600 image in a 12345-byte file this gives "W800H600S12345". The using
                // block releases the image's hold on the file.
                return "W" + img.Width + "H" + img.Height + "S" + new FileInfo(path).Length;
            }
        }

        //路径中的\换成本系统的分隔符，Windows下不变
        private static string LocalPath(string path)
        {
            // On Windows the separator is already '\', so the path is unchanged; elsewhere
            // "a\b.txt" becomes "a/b.txt".
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
