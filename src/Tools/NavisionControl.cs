/*
 * Builds a control record from one text block. The first line gives id, type, position and size
 * separated by semicolons, and the rest holds name=value property lines. Name and SourceExpr fill
 * their own fields. Multi-line values such as menu items, multilingual captions and code triggers
 * are gathered by Text.ReadBlock, which also moves the loop index. Other pairs go into the
 * Properties dictionary, and the overload taking an owner parses first and then attaches it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NavisionIDE.Tools
{
	public sealed class NavisionControl
	{
		private int id;
		private string controlType;
		
		private int x;
		private int y;
		private int width;
		private int height;
		private string controlText;
		private string name;
		private string sourceExpression;
		private NavisionObject owner = null;

		/// <summary>
		/// Keys are property names as read, except MENUITEMS and names prefixed with CODE::; Add
		/// throws on a repeated key, so a block naming the same property twice makes the parse
		/// throw.
		/// </summary>
		public Dictionary<string, string> Properties = new Dictionary<string, string>();

		public NavisionControl() { }
		public NavisionControl(NavisionObject owner) { this.owner = owner; }
		public NavisionControl(int id, string controlType) 
		{ 
			this.id = id;
			this.controlType = controlType;
		}
		public NavisionControl(int id, string controlType, NavisionObject owner)
		{
			this.id = id;
			this.controlType = controlType;
			this.owner = owner;
		}

		public static NavisionControl ParseFromText(string sourceText)
		{
			NavisionControl nc = new NavisionControl();
			// The block is kept untrimmed in ControlText before its outer braces and spaces are
			// cut away.
			nc.ControlText = sourceText;
			// Trim only strips the ends, so braces inside multi-line values are left for ReadBlock
			// to match.
			sourceText = sourceText.Trim(" {}".ToCharArray());
			string[] lines = sourceText.Split("\n".ToCharArray());
			for(int i = 0; i<lines.Length; i++)
			{
				string line = lines[i];
				if(i == 0)
				{
					// For example "1 ;Label ;0 ;0 ;2000 ;440 ;Name=X" gives id 1, type Label, x 0,
					// y 0, width 2000, height 440 and fields[6] "Name=X"; fewer than seven fields
					// throws IndexOutOfRangeException and a non-number throws FormatException.
					string[] fields = lines[i].Split(";".ToCharArray());
					nc.Id = int.Parse(fields[0].Trim());
					nc.ControlType = fields[1].Trim();
					// Default name is type then id, such as Label1, replaced when a Name= line
					// follows.
					nc.Name = String.Format("{0}{1}", nc.ControlType, nc.Id);
					nc.X = int.Parse(fields[2].Trim());
					nc.Y = int.Parse(fields[3].Trim());
					nc.Width = int.Parse(fields[4].Trim());
					nc.height = int.Parse(fields[5].Trim());
					// The property after the position is read below like one on a later line.
					line = lines[i] = fields[6];
				}
				
				if(line.Trim().StartsWith("Name="))
				{
					// Splitting on = keeps only the text between the first and second equals
					// signs.
					nc.Name = line.Trim().Split("=".ToCharArray())[1];
					continue;
				}
				else if(line.Trim().StartsWith("SourceExpr="))
				{
					if(line != "")
					{
						string propertyLine = line.Trim("\n".ToCharArray()).Trim();
						int iEqPos = propertyLine.IndexOf("=");
						// Braces are trimmed before semicolons, so "SourceExpr=Amount;}" yields
						// "Amount".
						string propValue = propertyLine.Substring(iEqPos + 1).TrimEnd("}".ToCharArray()).TrimEnd(";".ToCharArray());
						nc.SourceExpression = propValue;
					}
					continue;
				}
				else
				{
					if(line.Trim().StartsWith("MenuItems="))
					{
						// ReadBlock writes the loop variable through its out parameter, so after
						// the loop's increment parsing resumes from the index it reports, not from
						// the block's first line.
						string propValue = Text.ReadBlock(lines, i, "{", "}", false, out i);
						nc.Properties.Add("MENUITEMS", propValue);
					}
					else if (line.Trim().StartsWith("CaptionML=["))
					{
						string propValue = Text.ReadBlock(lines, i, new string[]{"CaptionML=["}, new string[]{"]"}, false, out i);
						nc.Properties.Add("CaptionML", propValue);
					}
					else if (line.Trim().StartsWith("OptionCaptionML=["))
					{
						string propValue = Text.ReadBlock(lines, i, new string[] { "OptionCaptionML=[" }, new string[] { "]" }, false, out i);
						nc.Properties.Add("OptionCaptionML", propValue);
					}
					else if (line.Trim().StartsWith("SubFormView=") && !line.Trim().StartsWith(";"))
					{
						// The SubFormView value is read only to move i forward; its text is
						// discarded.
						Text.ReadBlock(lines, i, new string[] { "SubFormView=" }, new string[] { ";" }, false, out i);
					}
					else if(line.Trim().EndsWith("=BEGIN") || line.Trim().EndsWith("=VAR"))
					{
						// This is the only call passing true; trigger lines are stored under
						// CODE:: plus the trimmed name, so "OnPush=BEGIN" becomes the key
						// CODE::OnPush.
						string propValue = Text.ReadBlock(lines, i, new string[]{"BEGIN", "CASE"}, new string[]{"END"}, true, out i);
						// The index comes from the untrimmed line, so the name before it is
						// trimmed afterwards.
						int iEqPos = line.IndexOf("=");
						nc.Properties.Add("CODE::"+line.Substring(0, iEqPos).Trim(), propValue);						
					}
					else if(line != "" && line.Trim() != "}")
					{
						string propertyLine = line.Trim("\n".ToCharArray()).Trim();
						int iEqPos = propertyLine.IndexOf("=");
						// Lines with no equals sign add nothing.
						if(iEqPos < 0)
							continue;
						string propName = propertyLine.Substring(0, iEqPos);
						// Here semicolons are trimmed before braces, the reverse of the SourceExpr
						// branch: "Visible=No;" gives "No".
						string propValue = propertyLine.Substring(iEqPos + 1).TrimEnd(";".ToCharArray()).TrimEnd("}".ToCharArray());
						nc.Properties.Add(propName, propValue);
					}
				}
			}
			return nc;
		}

		public static NavisionControl ParseFromText(string sourceText, NavisionObject owner)
		{
			NavisionControl nc = ParseFromText(sourceText);
			nc.Owner = owner;
			return nc;
		}

		public int Id
		{
			get { return this.id; }
			set { this.id = value; }
		}
		public string ControlType
		{
			get { return this.controlType; }
			set { this.controlType = value; }
		}
		public NavisionObject Owner
		{
			get { return this.owner; }
			set { this.owner = value; }
		}
		public int X
		{
			get { return this.x; }
			set { this.x = value; }
		}
		public int Y
		{
			get { return this.y; }
			set { this.y = value; }
		}
		public int Width
		{
			get { return this.width; }
			set { this.width = value; }
		}
		public int Height
		{
			get { return this.height; }
			set { this.height = value; }
		}
		public string ControlText
		{
			get { return this.controlText; }
			set { this.controlText = value; }
		}
		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}
		public string SourceExpression
		{
			get { return this.sourceExpression; }
			set { this.sourceExpression = value; }
		}

	}
}
