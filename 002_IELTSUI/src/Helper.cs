/*
 * Wraps text into lines that fit a pixel width measured with TextRenderer in a given font, and
 * posts form data over HTTP. Both StringToLines overloads collapse each whitespace run to one
 * space and then fill lines greedily. The first overload works on word pieces cut by StringToWords
 * at the given break characters, such as those from LineBreak, and the second works one character
 * at a time. GetHttpPostResponse is independent of the wrapping methods and returns the response
 * body as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Text;

namespace IELTS.UI
{
    public class Helper
    {
        //分行断字
        public static List<char> LineBreak
        {
            // A new list is built on each read, so a caller that changes the returned list does
            // not affect later reads.
            get
            {
                return new List<char> { ' ', ',', '?', '.' };
            }
        }

        public static List<string> StringToLines(string text, Font font, List<char> lineBreak, int lineWidth)
        {
            text = Regex.Replace(text, @"\s+", " ");
            // Each piece keeps its break character at the end, so "Hi, you." becomes "Hi,", " ",
            // "you.". A line is flushed when adding the next piece would exceed lineWidth. A piece
            // wider than lineWidth still gets a line of its own, because the width check runs only
            // when the current line is not empty.
            List<string> words = StringToWords(text, lineBreak);
            List<string> lines = new List<string>();
            string str = string.Empty;
            foreach (var item in words)
            {
                if (!string.IsNullOrEmpty(str))
                {
                    var width = TextRenderer.MeasureText(str + item, font).Width;
                    if (width > lineWidth)
                    {
                        lines.Add(str);
                        str = string.Empty;
                    }
                }
                str += item;
            }
            // The last line is always added, so empty text returns one empty string rather than an
            // empty list.
            lines.Add(str);
            return lines;
        }

        /// <summary>
        /// 根据宽度进行换行
        /// </summary>
        public static List<string> StringToLines(string text, Font font, int lineWidth)
        {
            text = Regex.Replace(text, @"\s+", " ");
            List<string> lines = new List<string>();
            string str = string.Empty;
            foreach (var c in text.ToCharArray())
            {
                if (!string.IsNullOrEmpty(str))
                {
                    // This uses the same greedy rule as the word overload but measures per
                    // character, so a line can end in the middle of a word.
                    var width = TextRenderer.MeasureText(str + c, font).Width;
                    if (width > lineWidth)
                    {
                        lines.Add(str);
                        str = string.Empty;
                    }
                }
                str += c;
            }
            lines.Add(str);
            return lines;
        }

        public static List<string> StringToWords(string text, List<char> lineBreak)
        {
            text = Regex.Replace(text, @"\s+", " ");
            List<string> words = new List<string>();
            string str = string.Empty;
            foreach (var c in text.ToCharArray())
            {
                str += c;
                // After the whitespace collapse each space ends a piece whenever space is among
                // the break characters. A trailing part with no break character is kept, and empty
                // text gives an empty list.
                if (lineBreak.Contains(c))
                {
                    words.Add(str);
                    str = string.Empty;
                }
            }
            if (!string.IsNullOrEmpty(str))
            {
                words.Add(str);
            }
            return words;
        }

        //获取宽度
        public static int StringWidth(string text, Font font)
        {
            // This is the same measurement the wrapping methods use, so widths agree with their
            // line decisions.
            return TextRenderer.MeasureText(text, font).Width;
        }

        public static string GetHttpPostResponse(string url, string val)
        {
            Encoding charset = Encoding.UTF8;
            string result = string.Empty;
            try
            {
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                httpRequest.Headers.Add("platform", "Windows");
                httpRequest.Method = "Post";
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                // val is sent unchanged as the UTF-8 form body, so it must already be url-encoded;
                // the response is read as UTF-8 too.
                byte[] requestBytes = charset.GetBytes(val);
                httpRequest.ContentLength = requestBytes.Length;
                using (Stream requestStream = httpRequest.GetRequestStream())
                {
                    requestStream.Write(requestBytes, 0, requestBytes.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)httpRequest.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (StreamReader reader = new StreamReader(stream, charset))
                {
                    result = reader.ReadToEnd();
                }
            }
            catch
            {

            }
            // Any exception, including a WebException for an error status, leaves result empty, so
            // callers get an empty string both on failure and on an empty response.
            return result;
        }
    }
}
