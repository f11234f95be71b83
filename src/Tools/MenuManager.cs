using System.Windows.Forms;
using System.Drawing;

namespace NavisionIDE.Tools
{
    // Cloning ContexMenuStrip
	public static class MenuManager
	{
		/// <summary>
		/// Copies items into target recursively; menu items must be ClonableToolStripMenuItem,
		/// other ToolStripMenuItem types give null and throw.
		/// </summary>
		public static void CloneMenuStrip(ContextMenuStrip source, ContextMenuStrip target)
		{
			foreach (ToolStripItem sourceToolStripItem in source.Items)
			{
				// Item types other than separators and menu items are not copied.
				if (sourceToolStripItem is ToolStripSeparator)
				{
					target.Items.Add(new ToolStripSeparator());
				}
				if (sourceToolStripItem is ToolStripMenuItem)
				{
					ClonableToolStripMenuItem sourceMenuItem = sourceToolStripItem as ClonableToolStripMenuItem;
					ClonableToolStripMenuItem ti = sourceMenuItem.Clone();
					target.Items.Add(ti);
					if (sourceMenuItem.DropDownItems.Count > 0)
					{
						CloneDropDownItems(sourceMenuItem.DropDownItems, ti.DropDownItems);
					}
				}
			}
		}

		internal static void CloneDropDownItems(ToolStripItemCollection source, ToolStripItemCollection target)
		{
			foreach (ToolStripItem sourceToolStripItem in source)
			{
				if (sourceToolStripItem is ToolStripSeparator)
				{
					target.Add(new ToolStripSeparator());
				}
				if (sourceToolStripItem is ToolStripMenuItem)
				{
					ClonableToolStripMenuItem sourceMenuItem = sourceToolStripItem as ClonableToolStripMenuItem;
					ClonableToolStripMenuItem ti = sourceMenuItem.Clone();
					target.Add(ti);
					if (sourceMenuItem.DropDownItems.Count > 0)
					{
						CloneDropDownItems(sourceMenuItem.DropDownItems, ti.DropDownItems);
					}
				}
			}
		}
	}

	public class ClonableToolStripMenuItem : ToolStripMenuItem
	{
		public ClonableToolStripMenuItem():base()
		{
		}

		internal ClonableToolStripMenuItem Clone()
		{
			ClonableToolStripMenuItem t = new ClonableToolStripMenuItem();
			// Copies the event handler list, so clicks on the clone run the same handlers as the
			// source.
			t.Events.AddHandlers(this.Events);
			t.AccessibleName = this.AccessibleName;
			t.AccessibleRole = this.AccessibleRole;
			t.Alignment = this.Alignment;
			t.AllowDrop = this.AllowDrop;
			t.Anchor = this.Anchor;
			t.AutoSize = this.AutoSize;
			t.AutoToolTip = this.AutoToolTip;
			t.BackColor = this.BackColor;
			t.BackgroundImage = this.BackgroundImage;
			t.BackgroundImageLayout = this.BackgroundImageLayout;
			t.Checked = this.Checked;
			t.CheckOnClick = this.CheckOnClick;
			t.CheckState = this.CheckState;
			t.DisplayStyle = this.DisplayStyle;
			t.Dock = this.Dock;
			t.DoubleClickEnabled = this.DoubleClickEnabled;
			t.Enabled = this.Enabled;
			t.Font = this.Font;
			t.ForeColor = this.ForeColor;
			t.Image = this.Image;
			t.ImageAlign = this.ImageAlign;
			t.ImageScaling = this.ImageScaling;
			t.ImageTransparentColor = this.ImageTransparentColor;
			t.Margin = this.Margin;
			t.MergeAction = this.MergeAction;
			t.MergeIndex = this.MergeIndex;
			t.Name = this.Name;
			t.Overflow = this.Overflow;
			t.Padding = this.Padding;
			t.RightToLeft = this.RightToLeft;
			t.ShortcutKeys = this.ShortcutKeys;
			t.ShowShortcutKeys = this.ShowShortcutKeys;
			t.Tag = this.Tag;
			t.Text = this.Text;
			t.TextAlign = this.TextAlign;
			t.TextDirection = this.TextDirection;
			t.TextImageRelation = this.TextImageRelation;
			t.ToolTipText = this.ToolTipText;
			// Size is copied only when AutoSize is off, since auto-sized items compute their own
			// size.
			t.Available = this.Available;
			if (!this.AutoSize)
			{
				t.Size = this.Size;
			}
			return t;
		}

	}
}
