/*
 * Extends three UI item classes so each one carries application data next to its display state.
 * List rows keep the source and destination line numbers and the change kind of a diff span. Tab
 * strip items keep the object, tree node and solution they show, and navigation pane pages keep a
 * solution. All three hold plain fields behind pass-through properties and do no work of their
 * own.
 */
using System.Windows.Forms;
using DifferenceEngine;
using NavisionIDE.Tools;
using FarsiLibrary.Win;
using Equin.ApplicationFramework;
using System.Drawing.Drawing2D;

namespace NavisionIDE 
{	
	public class ListViewItemEx : ListViewItem
	{
		/// <summary>
		/// Both line numbers start at -1 rather than 0 until a caller sets them.
		/// </summary>
		private int sourceLineNo = -1;
		private int destinationLineNo = -1;
		/// <summary>
		/// Defaults to NoChange, so a row whose caller never sets a status reads as unchanged.
		/// </summary>
		private DifferenceEngine.DiffResultSpanStatus changeType = DiffResultSpanStatus.NoChange;

		public ListViewItemEx(string text) : base(text) { }

		public int SourceLineNo
		{
			get { return sourceLineNo; }
			set { sourceLineNo = value; }
		}

		public int DestinationLineNo
		{
			get { return destinationLineNo; }
			set { destinationLineNo = value; }
		}

		public DifferenceEngine.DiffResultSpanStatus ChangeType
		{
			get { return changeType; }
			set { changeType = value; }
		}
	}
	
	public class TabPageEx : FATabStripItem
	{
		private NavisionObject navisionObject = null;
		private TreeNode relatedNode = null;
		private NavisionSolution navisionSolution = null;

		public TabPageEx(string text) 
		{
			this.Title = text;
		}
		
		public TabPageEx() {}

		public NavisionObject NavisionObject
		{
			get { return this.navisionObject; }
			set { this.navisionObject = value; }
		}

		public TreeNode RelatedNode
		{
			get { return this.relatedNode; }
			set { this.relatedNode = value; }
		}

		public NavisionSolution NavisionSolution
		{
			get { return this.navisionSolution; }
			set { this.navisionSolution = value; }
		}
	}

	public class  NavigationPanePageEx : Ascend.Windows.Forms.NavigationPanePage
	{
		private NavisionSolution navisionSolution = null;

		public NavigationPanePageEx(string text) 
		{
			this.Text = text;
		}

		public NavigationPanePageEx() { }

		public NavisionSolution NavisionSolution
		{
			get { return navisionSolution; }
			set { navisionSolution = value; }
		}
	}
}
