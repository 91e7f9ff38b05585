/*
 * String helpers for cutting text around a separator or an index, splitting on a multi-character
 * separator, and taking apart backslash-separated file paths. The file path helpers are plain
 * static methods; the rest are extension methods. When the index is out of range, the index
 * overloads return the source unchanged, and the separator overloads do the same when the
 * separator is absent.
 */
namespace TORVITRO
{
    using System;
    using System.Collections;

    public static class StringExtensions
    {
        /// <summary>
        /// Convert the first letter to Title case.
        /// </summary>
        /// <param name="s"></param>
        /// <returns>The titled string</returns>
        public static string ToTitle(this string s)
        {
            // Only the first character is upper-cased, using the current culture: "abc" gives
            // "Abc", and an empty string comes back as is.
            if (s.Length > 1) return s.Substring(0, 1).ToUpper() + s.Substring(1, s.Length - 1);
            else if (s.Length == 1) return s.ToUpper();
            else return s;
        }


        /// <summary>
        /// Get the file path
        /// </summary>
        /// <param name="name">ful filename</param>
        /// <returns>file path</returns>
        public static string FilePath(string name)
        {
            // Drops the last backslash and all that follows, so "c:\dir\a.txt" gives "c:\dir".
            // With no backslash, LastIndexOf gives -1 and Substring throws.
            return name.Substring(0, name.LastIndexOf("\\"));
        }


        /// <summary>
        /// Get the file name
        /// </summary>
        /// <param name="name">full filename</param>
        /// <returns>file name</returns>
        public static string FileName(string name)
        {
            // With no backslash, LastIndexOf gives -1, so the whole name is returned.
            return name.Substring(name.LastIndexOf("\\") + 1);
        }

        /// <summary>
        /// Get the file title
        /// </summary>
        /// <param name="name">full filename</param>
        /// <returns>file title</returns>
        public static string FileTitle(string name)
        {
            string s = name.Substring(name.LastIndexOf("\\") + 1);
            // Only a dot after the first character counts, so ".log" stays whole and "a.b.txt"
            // gives "a.b".
            int f = s.LastIndexOf(".");
            if (f > 0) return s.Substring(0, s.LastIndexOf("."));
            else return s;
        }

        public static string Left(this string source, string value)
        {
            int i = source.IndexOf(value);
            if (i != -1) return source.Substring(0, i);
            else return source;
        }

        public static string Left(this string source, int index)
        {
            // Index 0 gives an empty string, and an index at or past the length gives the whole
            // source.
            if (index < 0 || index >= source.Length) return source;
            return source.Substring(0, index);
        }

        public static string Right(this string source, string value)
        {
            int i = source.LastIndexOf(value);
            // Cuts after the last occurrence: "a:b:c".Right(":") gives "c", whereas
            // RightFirstIndex gives "b:c".
            if (i != -1) return source.Substring(i + value.Length);
            else return source;
        }

        public static string RightFirstIndex(this string source, string value)
        {
            int i = source.IndexOf(value);
            if (i != -1) return source.Substring(i + value.Length);
            else return source;
        }

        public static string Right(this string source, int index)
        {
            if (index < 0 || index >= source.Length) return source;
            return source.Substring(index);
        }

        public static string Last(this string source, int index)
        {
            if (index < 0 || index >= source.Length) return source;
            // Returns the final index characters: "abcdef".Last(2) gives "ef", and 0 gives an
            // empty string.
            return source.Substring(source.Length - index, index);
        }

        public static string[] Split(this string source, string search)
        {
            ArrayList l = new ArrayList();
            string s = source;
            // Empty pieces are dropped, so "a,,b" split on "," gives {"a","b"}, and leading or
            // trailing separators add nothing.
            while (s.Length > 0)
            {
                int p = s.IndexOf(search);
                if (p > -1)
                {
                    string st = s.Substring(0, p);
                    if (st != null && st.Length > 0) l.Add(st);
                    s = s.Substring(p + search.Length);
                }
                else if (s != null && s.Length > 0)
                {
                    l.Add(s);
                    break;
                }
                else break;
            }
            string[] r = new string[l.Count];
            for (int i = 0; i < r.Length; i++) r[i] = (string)l[i];
            return r;
        }

        /// <summary>
        /// Keeps empty pieces, so "a,,b" gives {"a","","b"} and ",a" gives {"","a"}. A trailing
        /// separator adds no final empty piece because the loop stops once nothing is left, and an
        /// empty source gives an empty array.
        /// </summary>
        public static string[] SplitWithBlank(this string source, string search)
        {
            ArrayList l = new ArrayList();
            string s = source;
            while (s.Length > 0)
            {
                int p = s.IndexOf(search);
                if (p > -1)
                {
                    string st = s.Substring(0, p);
                    l.Add(st);
                    s = s.Substring(p + search.Length);
                }
                else
                {
                    l.Add(s);
                    break;
                }
            }
            string[] r = new string[l.Count];
            for (int i = 0; i < r.Length; i++) r[i] = (string)l[i];
            return r;
        }

        public static string RemoveFirst(this string source)
        {
            // An empty source makes Substring throw, since its start index 1 is past the end.
            return source.Substring(1, source.Length - 1);
        }

        public static string RemoveLast(this string source)
        {
            return source.Substring(0, source.Length - 1);
        }
    }
}
