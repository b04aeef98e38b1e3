/*
 * Static helpers for a UI layer: logging through Log, turning delimited text into uint arrays,
 * comparing byte arrays and formatting timestamps. The parsers are layered: the multi-dimensional
 * parser splits on its main separator and hands each segment to the vector parser. The vector
 * parser splits again and hands each piece to the flat parser, with each level passing its
 * remaining separators down. The flat parser strips square brackets, trims each entry and reads a
 * case-insensitive "0x" prefix as hex. The only shared state is the hex prefix constant.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Foundation.Core.BusinessLayer.Logger;

namespace Fapi.Ui.FreeStyle
{
	public class Utils
	{
		const string hexPrefix = "0x";

		public static void Debug(string s)
		{
			Log.Message(s);
		}

		public static void Debug(Exception e)
		{
			Log.Exception(e);
		}

		public static string ByteArrayToString(byte[] bytes)
		{
			return BitConverter.ToString(bytes);
		}

		public static uint CreateRandomNumber()
		{
			var r = new Random();
			uint n = (uint) r.Next(0x40000000);
			uint t = (uint) r.Next(4);
			// n is below 2^30, so shifting it left by 2 fills bits 2–31 and t fills bits 0–1,
			// which lets the result span the whole uint range.
			return (n << 2) | t;
		}

		public static void LogAsBin(byte[] buf)
		{
			// Only whole 4-byte groups are logged, so 1–3 trailing bytes are skipped; each group
			// prints its highest index first, so {1,0,0,0} logs as
			// 00000000-00000000-00000000-00000001.
			for (int i = 0; i < buf.Length / 4; i++)
			{
				var sb = new StringBuilder();
				for (int j = 3; j >= 0; j--)
				{
					int index = i * 4 + j;
					sb.Append(Convert.ToString(buf[index], 2).PadLeft(8, '0'));
					if (j > 0)
					{
						sb.Append('-');
					}
				}
				Debug($"{sb}");
			}
		}

		public static uint[] GetValuesAsUint(string str, char sep = ',')
		{
			// Null or empty input yields an empty array, and entries that fail to parse become 0,
			// so "[0x1A, 7, x]" gives {26, 7, 0}.
			string[] raw_values = new string[0];
			if (!string.IsNullOrEmpty(str))
			{

				//To remove brackets
				str = Regex.Replace(str, @"[\[\]]", string.Empty);
				raw_values = str.Split(sep);
			}

			uint[] vs = new uint[raw_values.Length];

			for (var cnt = 0; cnt < raw_values.Length; cnt++)
			{
				var s = raw_values[cnt].Trim();
				uint v = 0;

				if (s.StartsWith(hexPrefix, StringComparison.OrdinalIgnoreCase))
				{
					uint.TryParse(s.Substring(hexPrefix.Length), NumberStyles.HexNumber, null, out v);
				}
				else
				{
					uint.TryParse(s, out v);
				}

				vs[cnt] = v;
			}

			return vs;
		}

		public static IList<uint[]> GetVectorValuesAsUint(string str, char mainSep = ';', char secSep = ':')
		{
			// Unlike the flat parser, str must not be null here; "1:2;3" gives [{1,2},{3}], and an
			// empty segment gives an empty array.
			string[] segments = str.Split(mainSep);
			var values = new List<uint[]>();

			foreach (string segment in segments)
			{
				var list = GetValuesAsUint(segment, secSep);
				values.Add(list);
			}

			return values;
		}

		public static IList<IList<uint[]>> GetMultiDimensionalVectorValuesAsUint(string str,
			char mainSep = ';', char secSep = ':', char triSep = ',')
		{
			// triSep is passed down as the vector parser's inner separator, so "1,2:3;4" gives
			// [[{1,2},{3}],[{4}]].
			string[] segments = str.Split(mainSep);
			var values = new List<IList<uint[]>>();

			foreach (string segment in segments)
			{
				IList<uint[]> list = GetVectorValuesAsUint(segment, secSep, triSep);
				values.Add(list);
			}

			return values;
		}

		/// <summary>
		/// Same parsing as GetValuesAsUint, but failed entries stay null instead of 0, so "0x1A,,5"
		/// gives {26, null, 5}.
		/// </summary>
		public static uint?[] GetValuesAsNullableUint(string str, char sep = ',')
		{
			string[] raw_values = new string[0];
			if (!string.IsNullOrEmpty(str))
			{

				//To remove brackets
				str = Regex.Replace(str, @"[\[\]]", string.Empty);
				raw_values = str.Split(sep);
			}

			uint?[] vs = new uint?[raw_values.Length];

			for (var cnt = 0; cnt < raw_values.Length; cnt++)
			{
				var s = raw_values[cnt].Trim();
				uint v = 0;
				uint? value = null;
				if (s.StartsWith(hexPrefix, StringComparison.OrdinalIgnoreCase))
				{
					if (uint.TryParse(s.Substring(hexPrefix.Length), NumberStyles.HexNumber, null, out v))
					{
						value = v;
					}

				}
				else
				{
					if (uint.TryParse(s, out v))
					{
						value = v;
					}
				}
				vs[cnt] = value;
			}

			return vs;
		}

		public static IList<uint?[]> GetVectorValuesAsNullableUint(string str, char mainSep = ';', char secSep = ':')
		{
			string[] segments = str.Split(mainSep);
			var values = new List<uint?[]>();

			foreach (string segment in segments)
			{
				var list = GetValuesAsNullableUint(segment, secSep);
				values.Add(list);
			}

			return values;
		}

		public static IList<IList<uint?[]>> GetMultiDimensionalVectorValuesAsNullableUint(string str,
			char mainSep = ';', char secSep = ':', char triSep = ',')
		{
			string[] segments = str.Split(mainSep);
			var values = new List<IList<uint?[]>>();

			foreach (string segment in segments)
			{
				IList<uint?[]> list = GetVectorValuesAsNullableUint(segment, secSep, triSep);
				values.Add(list);
			}

			return values;
		}

		public static bool CompareArrays(byte[] src, byte[] dst)
		{
			return src.SequenceEqual(dst);
		}

		public static string GetTimestamp(DateTime value)
		{
			// ffff writes ten-thousandths of a second.
			return $"{value:yyyyMMdd-HHmmss-ffff}";
		}

		public static int GetNumberOfVectorElements(string s)
		{
			if (ShouldTreatAsVector(s))
			{
				// Only text after the first colon is parsed, so "len: 3" gives 3, while "a:b:3"
				// fails to parse, is logged and gives 0; a trailing colon also gives 0.
				var index = s.IndexOf(':');
				if (index >= 0 && (index + 1) < s.Length)
				{
					s = s.Substring(index + 1).Trim();
					try
					{
						return int.Parse(s);
					}
					catch (FormatException)
					{
						Debug($"{s} not a number");
					}
				}
			}
			return 0;
		}

		static bool ShouldTreatAsVector(string s)
		{
			return s.Contains(":");
		}
	}
}
