// Stand-in for the DifferenceEngine library, written from this program's callers in src/.
// An exact line diff (longest common subsequence) at every level.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace DifferenceEngine
{
	/// <summary>
	/// Speed/quality choice of the diff; every level gives the same exact diff here.
	/// </summary>
	public enum DiffEngineLevel
	{
		FastImperfect,
		Medium,
		SlowPerfect
	}

	/// <summary>
	/// How a span of lines differs. The values matter: callers cast 4 and 5 for their own statuses.
	/// </summary>
	public enum DiffResultSpanStatus
	{
		NoChange = 0,
		Replace = 1,
		DeleteSource = 2,
		AddDestination = 3
	}

	/// <summary>
	/// One line of a DiffList, kept unchanged.
	/// </summary>
	public class TextLine
	{
		private string line;

		public TextLine(string line)
		{
			this.line = line;
		}

		public string Line
		{
			get { return line; }
		}
	}

	/// <summary>
	/// The lines one side of a diff is made of.
	/// </summary>
	public class DiffList
	{
		private List<TextLine> lines = new List<TextLine>();

		/// <summary>
		/// One TextLine per element of the array.
		/// </summary>
		public static DiffList FromStringArray(string[] lines)
		{
			DiffList list = new DiffList();
			foreach (string line in lines)
			{
				list.lines.Add(new TextLine(line));
			}
			return list;
		}

		/// <summary>
		/// The TextLine at that index.
		/// </summary>
		public object GetByIndex(int index)
		{
			return lines[index];
		}

		internal int Count
		{
			get { return lines.Count; }
		}

		internal string LineAt(int index)
		{
			return lines[index].Line;
		}
	}

	/// <summary>
	/// A run of Length lines that starts at SourceIndex on the source side and at DestIndex on the
	/// destination side (-1 for the side the run has no lines on).
	/// </summary>
	public class DiffResultSpan
	{
		private DiffResultSpanStatus status;
		private int sourceIndex;
		private int destIndex;
		private int length;

		internal DiffResultSpan(DiffResultSpanStatus status, int sourceIndex, int destIndex, int length)
		{
			this.status = status;
			this.sourceIndex = sourceIndex;
			this.destIndex = destIndex;
			this.length = length;
		}

		public DiffResultSpanStatus Status
		{
			get { return status; }
		}

		public int SourceIndex
		{
			get { return sourceIndex; }
		}

		public int DestIndex
		{
			get { return destIndex; }
		}

		public int Length
		{
			get { return length; }
		}
	}

	/// <summary>
	/// Line diff of two DiffLists. Lines match by exact string equality.
	/// </summary>
	public class DiffEngine
	{
		private ArrayList report = new ArrayList();

		public DiffEngine() { }

		/// <summary>
		/// Computes the diff of source to dest and returns the seconds it took.
		/// </summary>
		public double ProcessDiff(DiffList source, DiffList dest, DiffEngineLevel level)
		{
			Stopwatch watch = Stopwatch.StartNew();
			report = new ArrayList();

			// Lines are turned into numbers first, so the table below compares ints.
			Dictionary<string, int> ids = new Dictionary<string, int>();
			int[] s = ToIds(source, ids);
			int[] d = ToIds(dest, ids);
			int n = s.Length;
			int m = d.Length;

			// Common lines at both ends are matched without the table.
			int start = 0;
			while (start < n && start < m && s[start] == d[start])
			{
				start++;
			}
			int endS = n;
			int endD = m;
			while (endS > start && endD > start && s[endS - 1] == d[endD - 1])
			{
				endS--;
				endD--;
			}

			// lcs[i][j] is the length of the longest common subsequence of s[i..endS) and d[j..endD).
			int rows = endS - start;
			int cols = endD - start;
			int[][] lcs = new int[rows + 1][];
			for (int i = 0; i <= rows; i++)
			{
				lcs[i] = new int[cols + 1];
			}
			for (int i = rows - 1; i >= 0; i--)
			{
				for (int j = cols - 1; j >= 0; j--)
				{
					if (s[start + i] == d[start + j])
					{
						lcs[i][j] = lcs[i + 1][j + 1] + 1;
					}
					else
					{
						lcs[i][j] = Math.Max(lcs[i + 1][j], lcs[i][j + 1]);
					}
				}
			}

			int si = 0;
			int di = 0;
			while (si < n || di < m)
			{
				int fromS = si;
				int fromD = di;
				while (IsMatch(s, d, si, di, start, endS, endD))
				{
					si++;
					di++;
				}
				if (si > fromS)
				{
					report.Add(new DiffResultSpan(DiffResultSpanStatus.NoChange, fromS, fromD, si - fromS));
				}

				// The run of deleted and added lines up to the next match, taken along a longest
				// common subsequence.
				fromS = si;
				fromD = di;
				while ((si < n || di < m) && !IsMatch(s, d, si, di, start, endS, endD))
				{
					if (di >= endD || (si < endS && lcs[si - start + 1][di - start] >= lcs[si - start][di - start + 1]))
					{
						si++;
					}
					else
					{
						di++;
					}
				}
				AddChanges(fromS, si - fromS, fromD, di - fromD);
			}

			watch.Stop();
			return watch.Elapsed.TotalSeconds;
		}

		/// <summary>
		/// The spans of the last ProcessDiff, in order.
		/// </summary>
		public ArrayList DiffReport()
		{
			return report;
		}

		private static int[] ToIds(DiffList list, Dictionary<string, int> ids)
		{
			int[] result = new int[list.Count];
			for (int i = 0; i < result.Length; i++)
			{
				string line = list.LineAt(i);
				int id;
				if (!ids.TryGetValue(line, out id))
				{
					id = ids.Count;
					ids.Add(line, id);
				}
				result[i] = id;
			}
			return result;
		}

		/// <summary>
		/// Whether source line si and destination line di are taken as the same line: in the common
		/// start, in the common end, or inside the part between them.
		/// </summary>
		private static bool IsMatch(int[] s, int[] d, int si, int di, int start, int endS, int endD)
		{
			if (si >= s.Length || di >= d.Length || s[si] != d[di])
			{
				return false;
			}
			return si < start || (si < endS && di < endD) || (si >= endS && di >= endD);
		}

		/// <summary>
		/// Deleted and added lines that sit together are paired as Replace; the rest stay
		/// DeleteSource or AddDestination.
		/// </summary>
		private void AddChanges(int sourceIndex, int deleted, int destIndex, int added)
		{
			int replaced = Math.Min(deleted, added);
			if (replaced > 0)
			{
				report.Add(new DiffResultSpan(DiffResultSpanStatus.Replace, sourceIndex, destIndex, replaced));
			}
			if (deleted > replaced)
			{
				report.Add(new DiffResultSpan(DiffResultSpanStatus.DeleteSource, sourceIndex + replaced, -1, deleted - replaced));
			}
			if (added > replaced)
			{
				report.Add(new DiffResultSpan(DiffResultSpanStatus.AddDestination, -1, destIndex + replaced, added - replaced));
			}
		}
	}
}
