/*
 * Static helpers that turn loosely typed values, such as data-reader fields, into int, string,
 * bool or DbType, and turn text into escaped XML attribute text, JavaScript string content, an
 * alert script, HTML from UBB markup, or a column of PNG line images. StringParse is the shared
 * entry point for null and DBNull handling. BoolParse falls back on IntParse. XMLNodeParse,
 * TextConvertToJavaScriptScriptCode, UBBToHTML and EncryptText all start from StringParse, so null
 * input behaves like "". EncryptText writes files numbered from 0 on each call, so two calls that
 * share a directory overwrite each other's images.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace ObreDor.PelviVel.SystemFramework
{
    /// <summary>
    /// 系统公共函数
    /// </summary>
    public static class SysFunction
    {
        #region 类型转换
        /// <summary>
        /// 转换为整数，无法转换时返回 0
        /// </summary>
        /// <param name="objValue">要转换的值</param>
        public static int IntParse(this object objValue)
        {
            // Missing database values count as 0 rather than failing.
            if (objValue == null || objValue is DBNull)
                return 0;
            // Non-string convertibles go through Convert.ToInt32, which rounds (2.7 gives 3), maps
            // true to 1 and gives a char's code ('5' gives 53). An overflow or an unsupported type
            // such as DateTime throws and is turned into 0.
            if (objValue is IConvertible && !(objValue is string))
            {
                try
                {
                    return Convert.ToInt32(objValue);
                }
                catch
                {
                    return 0;
                }
            }
            int intValue;
            // Strings and non-convertible objects are parsed from their trimmed text: " 42 " gives
            // 42, while "4.2" or "abc" give 0.
            return int.TryParse(objValue.ToString().Trim(), out intValue) ? intValue : 0;
        }

        /// <summary>
        /// 转换为字符串，null、DBNull 及空对象返回 ""
        /// </summary>
        /// <param name="objValue">要转换的值</param>
        public static string StringParse(this object objValue)
        {
            // A bare object instance would otherwise print its type name, so it is treated as
            // empty like null.
            if (objValue == null || objValue is DBNull || objValue.GetType() == typeof(object))
                return "";
            return objValue.ToString();
        }

        /// <summary>
        /// 转换为布尔值："true"/"false" 或非 0 数值，无法转换时返回 false
        /// </summary>
        /// <param name="objValue">要转换的值</param>
        public static bool BoolParse(this object objValue)
        {
            bool boolValue;
            if (objValue is bool)
                return (bool)objValue;
            // Text is matched case-insensitively after trimming, so " True " gives true.
            if (objValue != null && bool.TryParse(objValue.ToString().Trim(), out boolValue))
                return boolValue;
            // Anything else is true only when IntParse gives non-zero: "1" gives true, 0.4 rounds
            // to 0 and gives false, and null gives false.
            return IntParse(objValue) != 0;
        }

        /// <summary>
        /// 将 CLR 类型名称转换为数据库类型
        /// </summary>
        /// <param name="typeName">CLR 类型名称(Type.Name)</param>
        public static DbType StringToDbType(string typeName)
        {
            // Type.Name of byte[] is "Byte[]", which is no DbType member, so it is mapped by hand.
            if (typeName == "Byte[]")
                return DbType.Binary;
            DbType objDbType;
            // The parse is case-sensitive, so "Int32" or "String" map directly, while "Char" or
            // "Nullable`1" fall back to DbType.Object.
            return Enum.TryParse<DbType>(typeName, out objDbType) ? objDbType : DbType.Object;
        }
        #endregion

        #region 文本转换
        /// <summary>
        /// 转换为可放入双引号 XML 属性的文本，DBNull 返回 ""
        /// </summary>
        /// <param name="objValue">要转换的值</param>
        public static string XMLNodeParse(object objValue)
        {
            // Escape turns &, <, >, " and ' into entities.
            return System.Security.SecurityElement.Escape(StringParse(objValue));
        }

        /// <summary>
        /// 转换为单行、单引号 JavaScript 字符串的内容
        /// </summary>
        /// <param name="text">文本</param>
        public static string TextConvertToJavaScriptScriptCode(string text)
        {
            // Backslashes are doubled first so the escapes added afterwards are not doubled again.
            // "</" is broken up so text such as "</script>" cannot end an enclosing script block.
            // Example: a'b becomes a\'b.
            return StringParse(text).Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"")
                .Replace("\r", "\\r").Replace("\n", "\\n").Replace("</", "<\\/");
        }

        /// <summary>
        /// 将消息包装为弹出提示的客户端脚本
        /// </summary>
        /// <param name="message">消息</param>
        public static string FormateScriptMessage(string message)
        {
            // Because the message is escaped, quotes and line breaks in it cannot end the alert
            // argument.
            return "<script type=\"text/javascript\">alert('" + TextConvertToJavaScriptScriptCode(message) + "');</script>";
        }

        // 标记的值放入属性时不含引号，链接与图片不取脚本地址
        private const string ScriptUrl = @"(?!\s*(?:javascript|vbscript):)";
        /// <summary>
        /// Each row is a pattern and its replacement, applied in order. The backreference in the
        /// first row needs a matching closing tag, so [b]x[/i] stays as text. Values that contain a
        /// double quote, and link or image targets that start with javascript: or vbscript:, do not
        /// match and stay literal. The line-break row comes last, so breaks inside quotes and other
        /// tags also become &lt;br&gt;.
        /// </summary>
        private static readonly string[,] ubbTags = {
            { @"\[(b|i|u|s|sub|sup)\](.*?)\[/\1\]", "<$1>$2</$1>" },
            { @"\[url\](" + ScriptUrl + @"[^""]*?)\[/url\]", "<a href=\"$1\" target=\"_blank\">$1</a>" },
            { @"\[url=(" + ScriptUrl + @"[^\]""]+)\](.*?)\[/url\]", "<a href=\"$1\" target=\"_blank\">$2</a>" },
            { @"\[email\]([^""]*?)\[/email\]", "<a href=\"mailto:$1\">$1</a>" },
            { @"\[img\](" + ScriptUrl + @"[^""]*?)\[/img\]", "<img src=\"$1\" border=\"0\">" },
            { @"\[color=([^\]""]+)\](.*?)\[/color\]", "<font color=\"$1\">$2</font>" },
            { @"\[size=([^\]""]+)\](.*?)\[/size\]", "<font size=\"$1\">$2</font>" },
            { @"\[align=([^\]""]+)\](.*?)\[/align\]", "<div align=\"$1\">$2</div>" },
            { @"\[quote\](.*?)\[/quote\]", "<blockquote>$1</blockquote>" },
            { @"\r?\n", "<br>" }
        };

        /// <summary>
        /// 将 UBB 代码转换为 HTML（HTML 保持不变，换行转换为 &lt;br&gt;；值含引号或为脚本地址的标记不转换）
        /// </summary>
        /// <param name="text">UBB 文本</param>
        public static string UBBToHTML(string text)
        {
            // 重复转换直到没有变化，以展开嵌套的标记
            string html = StringParse(text), previous;
            // One pass does not convert the tags inside a match it has already consumed.
            // [b][i]x[/i][/b] becomes <b>[i]x[/i]</b> on the first pass and is finished on the
            // second. A third pass finds no change and stops.
            do
            {
                previous = html;
                for (int i = 0; i < ubbTags.GetLength(0); i++)
                {
                    html = Regex.Replace(html, ubbTags[i, 0], ubbTags[i, 1], RegexOptions.IgnoreCase | RegexOptions.Singleline);
                }
            } while (html != previous);
            return html;
        }

        /// <summary>
        /// 将文本绘制为逐行的图片（防复制），返回指向这些图片的 &lt;img&gt; 标记
        /// </summary>
        /// <param name="text">文本（以换行分段）</param>
        /// <param name="imageDirectory">图片保存目录</param>
        /// <param name="imageUrl">图片目录的 URL（以 "/" 结尾）</param>
        /// <param name="fontSize">字号(像素)</param>
        /// <param name="imageWidth">图片宽度(像素)</param>
        /// <param name="lineHeight">行高(像素)</param>
        public static string EncryptText(string text, string imageDirectory, string imageUrl, int fontSize, int imageWidth, int lineHeight)
        {
            Directory.CreateDirectory(imageDirectory);
            StringBuilder markup = new StringBuilder();
            int imageIndex = 0;
            using (Font font = new Font(FontFamily.GenericSansSerif, fontSize, GraphicsUnit.Pixel))
            using (Bitmap measureImage = new Bitmap(1, 1))
            using (Graphics measure = Graphics.FromImage(measureImage))
            {
                // CRLF is normalised before splitting on LF, so each paragraph starts a new image
                // row.
                foreach (string paragraph in StringParse(text).Replace("\r\n", "\n").Split('\n'))
                {
                    string rest = paragraph;
                    // Because this is do-while, an empty paragraph still emits one blank image,
                    // which keeps blank lines.
                    do
                    {
                        int length = rest.Length;
                        // The prefix is shortened one character at a time until it fits the width.
                        // It never drops below one character, so a glyph wider than the image is
                        // still drawn and rest always shrinks.
                        while (length > 1 && measure.MeasureString(rest.Substring(0, length), font).Width > imageWidth)
                            length--;
                        using (Bitmap image = new Bitmap(imageWidth, lineHeight))
                        using (Graphics graphics = Graphics.FromImage(image))
                        {
                            graphics.Clear(Color.White);
                            // The text is centred vertically with integer division: lineHeight 24
                            // and fontSize 16 give y = 4.
                            graphics.DrawString(rest.Substring(0, length), font, Brushes.Black, 0, (lineHeight - fontSize) / 2);
                            // File.Create truncates any file of the same number.
                            using (FileStream file = File.Create(Path.Combine(imageDirectory, imageIndex + ".png")))
                            {
                                image.Save(file, ImageFormat.Png);
                            }
                        }
                        // imageUrl is joined to the number with no separator, so it must end with
                        // "/".
                        markup.Append("<img src=\"").Append(imageUrl).Append(imageIndex).Append(".png\" width=\"").Append(imageWidth)
                            .Append("\" height=\"").Append(lineHeight).Append("\" border=\"0\"><br>");
                        imageIndex++;
                        rest = rest.Substring(length);
                    }
                    while (rest.Length > 0);
                }
            }
            return markup.ToString();
        }
        #endregion
    }
}
