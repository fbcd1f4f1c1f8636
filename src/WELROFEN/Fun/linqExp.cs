/*
 * Performs set operations on lists of arrays by turning each array into one comma-joined string,
 * running LINQ Union, Intersect or Except on those strings, and splitting the results back into
 * arrays. The private toStr step decides whether element order matters: with zhi true arrays must
 * match position by position, and with zhi false their elements are sorted first, so any
 * permutation counts as equal. Integer overloads convert to strings, call the string version and
 * parse the results back, so both paths share one comparison rule. Separate helpers test whether a
 * list holds a given array and count how many elements of one list occur in another.
 */
namespace WELROFEN.Fun
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class linqExp
    {
        /// <summary>
        /// Elements must not contain this separator, because results are split on it after the set
        /// operation.
        /// </summary>
        static string separator = ",";
        /// <summary>
        /// Each array becomes one key string. For example, {"3","1"} gives "3,1" when zhi is true
        /// but "1,3" when zhi is false, so under zhi false {"1","3"} and {"3","1"} produce the same
        /// key and count as one set member.
        /// </summary>
        private static List<string> toStr(List<string[]> a, bool zhi)
        {
            if (zhi)
            {
                return (from s in a select string.Join(separator, s)).ToList();
            }
            // Sorting uses the default string comparer, so numbers sort as text: {"9","10"}
            // becomes "10,9".
            return (from s in a select string.Join(separator, (from s2 in s
                                                         orderby s2
                                                         select s2).ToArray())).ToList();
        }
        /// <summary>
        /// Splits a key from toStr back into an array. The key of an empty array, the empty string,
        /// becomes a zero-length array again; empty elements of other arrays are kept.
        /// </summary>
        private static string[] toArr(string s)
        {
            return s.Length == 0 ? new string[0] : s.Split(separator);
        }
        /// <summary>
        /// 集合转成整数集合
        /// </summary>
        /// <param name="li"></param> 
        /// <returns></returns>
        public static List<int[]> toListIntArray(this List<string[]> li)
        {
            // Parses eagerly, so any element that is not a valid integer makes int.Parse throw a
            // FormatException at this call.
            return (from s in li select (from s2 in s select int.Parse(s2)).ToArray()).ToList();
        }

        /// <summary>
        /// 集合转成整数集合
        /// </summary>
        /// <param name="li"></param> 
        /// <returns></returns>
        public static IEnumerable<int[]> toListIntArray(this IEnumerable<string[]> li)
        {
            // This is a deferred query: nothing is parsed until the caller enumerates, so a bad
            // element throws during enumeration rather than here.
            return from s in li select (from s2 in s select int.Parse(s2)).ToArray();
        }

        /// <summary>
        /// 集合转成字符集
        /// </summary>
        /// <param name="li"></param> 
        /// <returns></returns>
        public static List<string[]> toListStringArray(this List<int[]> li)
        {
            return (from s in li select (from s2 in s select s2.ToString()).ToArray()).ToList();
        }
        /// <summary>
        /// 集合转成字符集
        /// </summary>
        /// <param name="li"></param>
        /// <param name="totalWidth">单个元素的长度</param>
        /// <returns></returns>
        public static List<string[]> toListStringArray(this List<int[]> li, int totalWidth)
        {
            // Pads with leading zeros to at least totalWidth characters and never truncates: 7
            // with width 3 gives "007", while 1234 stays "1234".
            return (from s in li select (from s2 in s select s2.ToString().PadLeft(totalWidth, '0')).ToArray()).ToList();
        }

        /// <summary>
        /// 集合转成字符集
        /// </summary>
        /// <param name="li"></param> 
        /// <returns></returns>
        public static IEnumerable<string[]> toListStringArray(this IEnumerable<int[]> li)
        {
            return from s in li select (from s2 in s select s2.ToString()).ToArray();
        }
        /// <summary>
        /// 集合转成字符集
        /// </summary>
        /// <param name="li"></param>
        /// <param name="totalWidth">单个元素的长度</param>
        /// <returns></returns>
        public static IEnumerable<string[]> toListStringArray(this IEnumerable<int[]> li, int totalWidth)
        {
            return from s in li select (from s2 in s select s2.ToString().PadLeft(totalWidth, '0')).ToArray();
        }


        /// <summary>
        /// 获取两个集合的并集
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param> 
        /// <param name="zhi">是否指定顺序</param>
        /// <returns></returns>
        public static IEnumerable<string[]> to并集(this List<string[]> a, List<string[]> b, bool zhi)
        {
            // Both inputs become key lists eagerly with the same zhi setting; the union and the
            // splitting back run only when the result is enumerated.
            List<string> c = toStr(a, zhi);
            List<string> d = toStr(b, zhi);
            // Union keeps one copy of each key in first-seen order, items of a before items of b.
            return from s in c.Union(d) select toArr(s);
        }
        /// <summary>
        /// 获取两个集合的并集
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param> 
        /// <returns></returns>
        public static IEnumerable<string[]> to并集(this List<string[]> a, List<string[]> b)
        {
            // Defaults to order-sensitive comparison, as do the other two-argument overloads.
            return to并集(a, b, true);
        }

        /// <summary>
        /// 获取两个集合的并集
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param> 
        /// <param name="zhi">是否指定顺序</param>
        /// <returns></returns>
        public static IEnumerable<int[]> to并集(this List<int[]> a, List<int[]> b, bool zhi)
        {
            // The int lists go through the List<string[]> overloads, so under zhi false the
            // returned arrays come back in text-sorted order: {9,10} is returned as {10,9}.
            return to并集(toListStringArray(a), toListStringArray(b), zhi).toListIntArray();
        }

        /// <summary>
        /// 获取两个集合的并集
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param> 
        /// <returns></returns>
        public static IEnumerable<int[]> to并集(this List<int[]> a, List<int[]> b)
        {
            return to并集(a, b, true);
        }

        /// <summary>
        /// 获取两个集合的交集
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param> 
        /// <param name="zhi">是否指定顺序</param>
        /// <returns></returns>
        public static IEnumerable<string[]> to交集(this List<string[]> a, List<string[]> b, bool zhi)
        {
            List<string> c = toStr(a, zhi);
            List<string> d = toStr(b, zhi);
            // Keeps each key of a that also occurs in b, once. For example, a = [{1,2},{3}] and b
            // = [{2,1}] yield nothing with zhi true but {1,2} with zhi false.
            return from s in c.Intersect(d).Distinct() select toArr(s);
        }

        /// <summary>
        /// 获取两个集合的交集
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param> 
        /// <returns></returns>
        public static IEnumerable<string[]> to交集(this List<string[]> a, List<string[]> b)
        {
            return to交集(a, b, true);
        }

        /// <summary>
        /// 获取两个集合的交集
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param> 
        /// <param name="zhi">是否指定顺序</param>
        /// <returns></returns>
        public static IEnumerable<int[]> to交集(this List<int[]> a, List<int[]> b, bool zhi)
        {
            return to交集(toListStringArray(a), toListStringArray(b), zhi).toListIntArray();
        }

        /// <summary>
        /// 获取两个集合的交集
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param> 
        /// <returns></returns>
        public static IEnumerable<int[]> to交集(this List<int[]> a, List<int[]> b)
        {
            return to交集(a, b, true);
        }

        /// <summary>
        /// 获取两个集合的差集
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param> 
        /// <param name="zhi">是否指定顺序</param>
        /// <returns></returns>
        public static IEnumerable<string[]> to差集(this List<string[]> a, List<string[]> b, bool zhi)
        {
            List<string> c = toStr(a, zhi);
            List<string> d = toStr(b, zhi);
            // Keeps each key of a that does not occur in b, once; arrays found only in b never
            // appear in the result.
            return from s in c.Except(d).Distinct() select toArr(s);
        }
        /// <summary>
        /// 获取两个集合的差集
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param> 
        /// <returns></returns>
        public static IEnumerable<string[]> to差集(this List<string[]> a, List<string[]> b)
        {
            return to差集(a, b, true);
        }

        /// <summary>
        /// 获取两个集合的差集
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param> 
        /// <param name="zhi">是否指定顺序</param>
        /// <returns></returns>
        public static IEnumerable<int[]> to差集(this List<int[]> a, List<int[]> b, bool zhi)
        {
            // Every string here came from an int and passes through join, sort and split
            // unchanged, so parsing back succeeds.
            return to差集(toListStringArray(a), toListStringArray(b), zhi).toListIntArray();
        }

        /// <summary>
        /// 获取两个集合的差集
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param> 
        /// <returns></returns>
        public static IEnumerable<int[]> to差集(this List<int[]> a, List<int[]> b)
        {
            return to差集(a, b, true);
        }
        //字符的包含
        public static bool toContains<T>(this List<T[]> a, T[] item, bool zhi)
        {
            // With zhi true, an array matches only if it has the same length and equal elements in
            // the same positions, using each element's default equality.
            if (zhi)
            {
                foreach (T[] arr in a)
                {
                    // The length check skips arrays that cannot match before any element
                    // comparison runs.
                    if (arr.GetLength(0) != item.GetLength(0))
                    {
                        continue;
                    }
                    if (arr.SequenceEqual(item))
                    {
                        return true;
                    }
                }
                return false;
            }
            foreach (T[] arr in a)
            {
                if (arr.GetLength(0) != item.GetLength(0))
                {
                    continue;
                }
                // After the length check, the unordered match needs each value to repeat as often
                // in both arrays: {1,1,2} does not match {1,2,2}.
                if (arr.All(x => arr.Count(y => Equals(x, y)) == item.Count(y => Equals(x, y))))
                {
                    return true;
                }
            }
            // An empty list always gives false.
            return false;
        }

        public static bool toContains<T>(this List<T[]> a, T[] item)
        { 
            return toContains(a, item,true);
        }

        /// <summary>
        /// With 计重 true every equal pair counts: A = {1,1} and B = {1,1,2} give 2 × 2 = 4. With 计重
        /// false each element of A counts once if B contains it at all, giving 2 for the same
        /// input.
        /// </summary>
        public static int to出次<T>(this List<T> A, List<T> B, bool 计重)
        {
            int num = 0;
            if (计重)
            {
                foreach (T x in A)
                {
                    foreach (T y in B)
                    {
                        if (x.Equals(y))
                        {
                            num++;
                        }
                    }
                }
            }
            else
            {
                foreach (T x in A)
                {
                    if (B.Contains(x))
                    {
                        num++;
                    }
                }
            }
            return num;
        }
        public static int to出次<T>(this List<T> A, List<T> B)
        {
            // Copies both lists and always uses the once-per-element count.
            return to出次(A.ToList(), B.ToList(), false);
        }
        public static int to出次<T>(this T[] A, T[] B)
        {
            // Arrays are converted to lists and counted the same way: once for each element of A
            // that is found in B.
            return to出次(A.ToList(), B.ToList());
        }
    }
}
