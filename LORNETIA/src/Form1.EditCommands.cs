/*
 * Holds the editing commands of the main form: alignment, spacing and text-layout commands, the
 * save prompt before a new document, copy, paste and delete, tool selection, the state of the Edit
 * menu, the side property panel and the two rulers. Most commands hand the work to
 * drawArea.GraphicsList and then mark drawArea dirty and repaint it. setproperty reads the
 * selection back into the panel after each selection change. While it fills the panel's combo
 * boxes, their own change handlers are detached. SetStateOfControls and setproperty read the same
 * selection, object and copy counts.
 */
using System;
using System.Runtime.CompilerServices;
namespace LORNETIA
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Asks through showsave whether unsaved work may be dropped, and returns with nothing
		/// changed if the user cancels or the save does not succeed. Otherwise it empties the
		/// canvas, forgets the file name so the next save has to ask for one, resets the title and
		/// calls initStack.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void commandnew()
		{
			if (showsave() == false)
			{
				return;
			}
			// The list is cleared before Refresh so that the repaint already shows the empty
			// canvas.
			drawArea.GraphicsList.Clear();
			drawArea.Refresh();
			filename = null;
			Text = "答疑贴纸";
			isnewfile = true;
			initStack();
		}

		/// <summary>
		/// This command and the seven after it share one pattern: the GraphicsList method returns
		/// true when it reports a change, and only then is the document marked dirty and repainted.
		/// A command that changes nothing leaves the dirty flag as it was.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void commandspaceequallyh()
		{
			if (drawArea.GraphicsList.SpaceEquallyHorizentor() == true)
			{
				drawArea.SetDirty();
				drawArea.Refresh();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void commandwidthequal()
		{
			if (drawArea.GraphicsList.SetWidthEqual() == true)
			{
				drawArea.SetDirty();
				drawArea.Refresh();
			}
		}

		/// <summary>
		/// The mode value is passed unchanged to GraphicsList.textalign; its meaning is decided
		/// there.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void commandtextalign(int mode)
		{
			if (drawArea.GraphicsList.textalign(mode) == true)
			{
				drawArea.SetDirty();
				drawArea.Refresh();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void commandtextVerticalAlign(DrawObject.VerticalAlignment alignment)
		{
			if (drawArea.GraphicsList.verticalAlign(alignment) == true)
			{
				drawArea.SetDirty();
				drawArea.Refresh();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void commandtextmultiline()
		{
			if (drawArea.GraphicsList.textmultiline() == true)
			{
				drawArea.SetDirty();
				drawArea.Refresh();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void commandspaceequallyv()
		{
			if (drawArea.GraphicsList.SpaceEquallyVertical() == true)
			{
				drawArea.SetDirty();
				drawArea.Refresh();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void commandalignhor()
		{
			if (drawArea.GraphicsList.Alignhor() == true)
			{
				drawArea.SetDirty();
				drawArea.Refresh();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void commandalign()
		{
			if (drawArea.GraphicsList.AlignLeft() == true)
			{
				drawArea.SetDirty();
				drawArea.Refresh();
			}
		}

		/// <summary>
		/// Returns true when the caller may discard the current content. A clean document returns
		/// true without a dialog. Yes returns whatever commandsave("save") returns, so a failed or
		/// abandoned save keeps the document. No returns true. Cancel, or any other dialog result,
		/// returns false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool showsave()
		{
			if (drawArea.Dirty == true)
			{
				switch (System.Windows.Forms.MessageBox.Show(null, "是否保存当前修改 ？ ", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Exclamation))
				{
				case System.Windows.Forms.DialogResult.Yes:
					return commandsave("save");
				case System.Windows.Forms.DialogResult.No:
					return true;
				case System.Windows.Forms.DialogResult.Cancel:
					return false;
				default:
					return false;
				}
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Form1_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// The second argument makes the delete recursive, so the temp directory goes together
			// with everything still inside it.
			System.IO.Directory.Delete(temppath, true);
		}

		/// <summary>
		/// The copy is recorded inside the GraphicsList and nothing is written to the system
		/// clipboard here. command_paste and SetStateOfControls later read it through CopyedCount.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void copyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			drawArea.GraphicsList.SetCopyed();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void editToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			// Mono's Add does not take the item off its old owner, so it is removed first.
			while (contextMenuStrip1.Items.Count != 0)
			{
				// Index 0 is always taken because each Remove shifts the remaining items down. The
				// loop ends once the context menu is empty, so every item ends up in the Edit
				// drop-down.
				System.Windows.Forms.ToolStripItem item = contextMenuStrip1.Items[0];
				contextMenuStrip1.Items.Remove(item);
				editToolStripMenuItem.DropDownItems.Add(item);
			}
			// Runs after the move so that the items now in the drop-down get their enabled state
			// for the current selection.
			SetStateOfControls();
		}

		/// <summary>
		/// Derives every enabled flag from three counts: all objects, selected objects and copied
		/// objects. For example, with two objects selected, delete, copy, align and lock are
		/// enabled, but move to top or bottom and properties stay disabled because they need
		/// exactly one selected object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetStateOfControls()
		{
			bool hasObjects = drawArea.GraphicsList.Count > 0;
			bool hasSelection = drawArea.GraphicsList.SelectionCount > 0;
			bool hasCopied = drawArea.GraphicsList.CopyedCount > 0;
			deleteToolStripMenuItem.Enabled = hasSelection;
			selectallToolStripMenuItem.Enabled = hasObjects;
			copyToolStripMenuItem.Enabled = hasSelection;
			toolmenuChangSelectedField.Enabled = hasSelection;
			pasteToolStripMenuItem.Enabled = hasCopied;
			// GetImage returns null when the clipboard holds no image. Paste is therefore also
			// enabled by a clipboard image even when nothing was copied internally. The image is
			// only checked for presence, so it is disposed at once.
			System.Drawing.Image image = System.Windows.Forms.Clipboard.GetImage();
			if (image != null)
			{
				pasteToolStripMenuItem.Enabled = true;
				image.Dispose();
			}
			ToolStripMenuItemleftalign.Enabled = hasSelection;
			spaceToolStripMenuItem.Enabled = hasSelection;
			selecAllTextMenuItem.Enabled = hasObjects;
			selectAllHLineMenuItem.Enabled = hasObjects;
			selectAllVLineMenuItem.Enabled = hasObjects;
			selectAllRectMenuItem.Enabled = hasObjects;
			selectAllLineMenuItem.Enabled = hasObjects;
			spacehorToolStripMenuItem.Enabled = hasSelection;
			alignhorToolStripMenuItem.Enabled = hasSelection;
			bool singleSelection = drawArea.GraphicsList.SelectionCount == 1;
			mumovetobottom.Enabled = singleSelection;
			mumovetotop.Enabled = singleSelection;
			menuproperty.Enabled = singleSelection;
			menulock.Enabled = hasSelection;
			menuunselectall.Enabled = hasSelection;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (drawArea.GraphicsList.DeleteSelection())
			{
				drawArea.SetDirty();
				drawArea.Refresh();
			}
		}

		/// <summary>
		/// Fills the side panel from the current selection. The selected objects go into an array
		/// for the property grid. For text and barcode objects it compares font name and size; for
		/// text objects it also compares the text and the format. A panel box shows a value only
		/// when every compared object agrees on it, and is blanked otherwise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void setproperty()
		{
			string fontName = "";
			string commonText = "";
			float fontSize = 0f;
			DrawObject.Format format = DrawObject.Format.无;
			bool sameFont = true;
			bool sameSize = true;
			bool sameText = true;
			bool sameFormat = true;
			bool formatSet = false;
			int count = drawArea.GraphicsList.Count;
			int selectionCount = drawArea.GraphicsList.SelectionCount;
			DrawObject.Fields field = DrawObject.Fields.无;
			if (selectionCount > 0)
			{
				// The array is sized from SelectionCount and filled in list order. This relies on
				// SelectionCount equalling the number of objects whose Selected flag is set.
				DrawObject[] array = new DrawObject[selectionCount];
				int index = 0;
				for (int i = 0; i < count; i++)
				{
					if (!drawArea.GraphicsList[i].Selected)
					{
						continue;
					}
					array[index] = drawArea.GraphicsList[i];
					// field is overwritten on every selected object, so it ends as the field of
					// the last selected one. It is used only when exactly one object is selected.
					field = drawArea.GraphicsList[i].Field;
					index++;
					// Object kinds are told apart by comparing category name strings, and each
					// object is then cast to its concrete type to reach its font.
					if (drawArea.GraphicsList[i].类别 == DrawObject.GetCategoryName(DrawObject.Category.类别_文本))
					{
						string name = ((DrawText)drawArea.GraphicsList[i]).字体.Name;
						if (fontName == "")
						{
							fontName = name;
						}
						else if (fontName != name)
						{
							sameFont = false;
						}
						float size = ((DrawText)drawArea.GraphicsList[i]).字体.Size;
						if (fontSize == 0f)
						{
							fontSize = size;
						}
						else if (size != fontSize)
						{
							sameSize = false;
						}
						string text = ((DrawText)drawArea.GraphicsList[i]).Text;
						if (commonText == "")
						{
							commonText = text;
						}
						else if (commonText != text)
						{
							sameText = false;
						}
						DrawObject.Format itemFormat = ((DrawText)drawArea.GraphicsList[i]).格式;
						// The format uses its own formatSet flag instead of a sentinel value, so
						// the first text object's format always becomes the baseline, even when it
						// is 无.
						if (!formatSet)
						{
							format = itemFormat;
							formatSet = true;
						}
						else if (format != itemFormat)
						{
							sameFormat = false;
						}
					}
					else if (drawArea.GraphicsList[i].类别 == DrawObject.GetCategoryName(DrawObject.Category.类别_Barcode128b2))
					{
						string name2 = ((Barcode128b)drawArea.GraphicsList[i]).字体.Name;
						if (fontName == "")
						{
							fontName = name2;
						}
						else if (fontName != name2)
						{
							sameFont = false;
						}
						float size2 = ((Barcode128b)drawArea.GraphicsList[i]).字体.Size;
						if (fontSize == 0f)
						{
							fontSize = size2;
						}
						else if (size2 != fontSize)
						{
							sameSize = false;
						}
					}
					else if (drawArea.GraphicsList[i].类别 == DrawObject.GetCategoryName(DrawObject.Category.类别_Barcode39))
					{
						string name3 = ((Barcode39)drawArea.GraphicsList[i]).字体.Name;
						if (fontName == "")
						{
							fontName = name3;
						}
						else if (fontName != name3)
						{
							sameFont = false;
						}
						float size3 = ((Barcode39)drawArea.GraphicsList[i]).字体.Size;
						if (fontSize == 0f)
						{
							fontSize = size3;
						}
						else if (size3 != fontSize)
						{
							sameSize = false;
						}
					}
					else if (drawArea.GraphicsList[i].类别 == DrawObject.GetCategoryName(DrawObject.Category.类别_Barcode93))
					{
						string name4 = ((Barcode93)drawArea.GraphicsList[i]).字体.Name;
						if (fontName == "")
						{
							fontName = name4;
						}
						else if (fontName != name4)
						{
							sameFont = false;
						}
						float size4 = ((Barcode93)drawArea.GraphicsList[i]).字体.Size;
						if (fontSize == 0f)
						{
							fontSize = size4;
						}
						else if (size4 != fontSize)
						{
							sameSize = false;
						}
					}
					else if (drawArea.GraphicsList[i].类别 == DrawObject.GetCategoryName(DrawObject.Category.类别_BarcodeEAN))
					{
						string name5 = ((BarcodeEAN)drawArea.GraphicsList[i]).字体.Name;
						if (fontName == "")
						{
							fontName = name5;
						}
						else if (fontName != name5)
						{
							sameFont = false;
						}
						float size5 = ((BarcodeEAN)drawArea.GraphicsList[i]).字体.Size;
						if (fontSize == 0f)
						{
							fontSize = size5;
						}
						else if (size5 != fontSize)
						{
							sameSize = false;
						}
					}
					else if (drawArea.GraphicsList[i].类别 == DrawObject.GetCategoryName(DrawObject.Category.类别_BarcodeUPC))
					{
						string name6 = ((BarcodeUPC)drawArea.GraphicsList[i]).字体.Name;
						if (fontName == "")
						{
							fontName = name6;
						}
						else if (fontName != name6)
						{
							sameFont = false;
						}
						float size6 = ((BarcodeUPC)drawArea.GraphicsList[i]).字体.Size;
						if (fontSize == 0f)
						{
							fontSize = size6;
						}
						else if (size6 != fontSize)
						{
							sameSize = false;
						}
					}
					else if (drawArea.GraphicsList[i].类别 == DrawObject.GetCategoryName(DrawObject.Category.类别_Barcodeitf14))
					{
						string name7 = ((Barcodeitf14)drawArea.GraphicsList[i]).字体.Name;
						if (fontName == "")
						{
							fontName = name7;
						}
						else if (fontName != name7)
						{
							sameFont = false;
						}
						float size7 = ((Barcodeitf14)drawArea.GraphicsList[i]).字体.Size;
						if (fontSize == 0f)
						{
							fontSize = size7;
						}
						else if (size7 != fontSize)
						{
							sameSize = false;
						}
					}
					else
					{
						// Objects of any other category, such as images or shapes, are already in
						// the array but skip all comparisons. For example, selecting one text and
						// one rectangle still shows the text's font, because only the text was
						// compared.
						if (drawArea.GraphicsList[i].类别 != DrawObject.GetCategoryName(DrawObject.Category.类别_BarcodeGS1_128))
						{
							continue;
						}
						string name8 = ((BarcodeGS1_128)drawArea.GraphicsList[i]).字体.Name;
						if (fontName == "")
						{
							fontName = name8;
						}
						else if (fontName != name8)
						{
							sameFont = false;
						}
						float size8 = ((BarcodeGS1_128)drawArea.GraphicsList[i]).字体.Size;
						if (fontSize == 0f)
						{
							fontSize = size8;
						}
						else if (size8 != fontSize)
						{
							sameSize = false;
						}
					}
				}
				propertyGrid.SelectedObjects = array;
				// The handler is detached while Text is set, so that filling the box does not run
				// comboxfont_SelectedIndexChanged as if the user had picked a font. It is
				// re-attached right after.
				comboxfont.SelectedIndexChanged -= comboxfont_SelectedIndexChanged;
				if (sameFont && fontName != "")
				{
					comboxfont.Text = fontName;
				}
				else
				{
					comboxfont.Text = "";
				}
				comboxfont.SelectedIndexChanged += comboxfont_SelectedIndexChanged;
				if (sameText && commonText != "")
				{
					// textchange is cleared before each write to txttext made here.
					textchange = false;
					txttext.Text = commonText;
				}
				else
				{
					textchange = false;
					txttext.Text = "";
				}
				comboxsize.SelectedIndexChanged -= comboxsize_SelectedIndexChanged;
				if (sameSize && fontSize != 0f)
				{
					comboxsize.Text = fontSize.ToString();
				}
				else
				{
					comboxsize.Text = "";
				}
				comboxsize.SelectedIndexChanged += comboxsize_SelectedIndexChanged;
				cboformat.SelectedIndexChanged -= cboformat_SelectedIndexChanged;
				// A mixed selection shows 无. For example, two text objects with different formats
				// make sameFormat false, so the 无 entry is selected.
				if (sameFormat && format != 0)
				{
					cboformat.SelectedIndex = cboformat.FindString(format.ToString());
				}
				else
				{
					cboformat.SelectedIndex = cboformat.FindString(DrawObject.Format.无.ToString());
				}
				cboformat.SelectedIndexChanged += cboformat_SelectedIndexChanged;
				// The field box is usable only with a single selection, and its handler is
				// detached while its index is set.
				if (selectionCount == 1)
				{
					cboField.Enabled = true;
					cboField.SelectedIndexChanged -= cboField_SelectedIndexChanged;
					if (field != 0)
					{
						cboField.SelectedIndex = cboField.FindString(field.ToString());
					}
					else
					{
						cboField.SelectedIndex = cboField.FindString(DrawObject.Fields.无.ToString());
					}
					cboField.SelectedIndexChanged += cboField_SelectedIndexChanged;
				}
				else
				{
					cboField.Enabled = false;
				}
			}
			else
			{
				// With no selection the grid, text and format are reset, while the font and size
				// boxes keep their previous text.
				propertyGrid.SelectedObjects = null;
				textchange = false;
				txttext.Text = "";
				cboformat.SelectedIndex = cboformat.FindString(DrawObject.Format.无.ToString());
				cboField.Enabled = false;
			}
			// This is computed outside both branches, so the property button follows the
			// single-selection rule in every case.
			bool enabled = drawArea.GraphicsList.SelectionCount == 1;
			btnproperty.Enabled = enabled;
		}

		/// <summary>
		/// Selects every object, repaints, then syncs the panel so that it shows the new selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void selectallToolStripMenuItem_Click(object sender, EventArgs e)
		{
			drawArea.GraphicsList.SelectAll();
			drawArea.Refresh();
			setproperty();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void button3_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// An internal copy takes priority over the clipboard. Without one, a clipboard image
		/// replaces the picture of the selected object when exactly one image object is selected;
		/// in every other case it becomes a new image object. For example, one selected text object
		/// and an image on the clipboard add a new image.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void command_paste()
		{
			if (drawArea.GraphicsList.CopyedCount > 0)
			{
				drawArea.GraphicsList.Paste();
				drawArea.Refresh();
				drawArea.SetDirty();
				setproperty();
				return;
			}
			System.Drawing.Image image = System.Windows.Forms.Clipboard.GetImage();
			if (image != null)
			{
				if (drawArea.GraphicsList.SelectionCount == 1)
				{
					DrawObject selectedObject = drawArea.GraphicsList.GetSelectedObject();
					if (selectedObject.类别 == DrawObject.GetCategoryName(DrawObject.Category.类别_图片))
					{
						((DrawImage)selectedObject).ReplaceImage(image);
						drawArea.Refresh();
						drawArea.SetDirty();
						setproperty();
					}
					else
					{
						pasteNewImage(image);
					}
				}
				else
				{
					pasteNewImage(image);
				}
			}
		}

		/// <summary>
		/// Creates an image object with fixed constructor arguments and clears all other
		/// selections. Only the new object is selected, so setproperty shows that object alone.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void pasteNewImage(System.Drawing.Image image)
		{
			DrawImage drawImage = new DrawImage(1, 1, 80, 50, image);
			drawArea.GraphicsList.UnselectAll();
			drawImage.Selected = true;
			drawArea.GraphicsList.Add(drawImage);
			drawArea.Refresh();
			drawArea.SetDirty();
			setproperty();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			command_paste();
		}

		/// <summary>
		/// Handles Ctrl+C and Ctrl+V: 'c' (99) minus 96 gives 3 and 'v' (118) minus 96 gives 22,
		/// the characters KeyPress reports for those keys. This path pastes only from the
		/// GraphicsList copy; clipboard images are handled by command_paste.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void drawArea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 'c' - 96)
			{
				drawArea.GraphicsList.SetCopyed();
				return;
			}
			if (e.KeyChar == 'v' - 96)
			{
				drawArea.GraphicsList.Paste();
				drawArea.Refresh();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void drawArea_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyData includes the modifier keys, so only a bare Delete matches. Shift+Delete, for
			// example, does not.
			if (e.KeyData == System.Windows.Forms.Keys.Delete && drawArea.GraphicsList.DeleteSelection())
			{
				drawArea.SetDirty();
				drawArea.Refresh();
			}
		}

		/// <summary>
		/// Makes the toolbar act like a radio group: every button is unchecked, then the clicked
		/// one is checked. The cast assumes that every toolbar item is a ToolStripButton.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void toolBar2_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
		{
			foreach (System.Windows.Forms.ToolStripItem item in toolBar2.Items)
			{
				((System.Windows.Forms.ToolStripButton)item).Checked = false;
			}
			((System.Windows.Forms.ToolStripButton)e.ClickedItem).Checked = true;
			string name = e.ClickedItem.Name;
			// Any button other than the pointer switches to the cross cursor. This includes names
			// not matched below, which leave ActiveTool unchanged.
			if (name != "ToolBarBtn_选择")
			{
				drawArea.Cursor = System.Windows.Forms.Cursors.Cross;
			}
			if (name == "ToolBarBtn_选择")
			{
				drawArea.ActiveTool = DrawArea.DrawToolType.Pointer;
			}
			else if (name == "ToolBarBtn_barcode128")
			{
				drawArea.ActiveTool = DrawArea.DrawToolType.Barcode128b;
				showtip(barcodetip);
			}
			else if (name == "ToolBarBtn_barcodeupc")
			{
				drawArea.ActiveTool = DrawArea.DrawToolType.BarcodeUPC;
				showtip(barcodetip);
			}
			else if (name == "ToolBarBtn_barcodeean")
			{
				drawArea.ActiveTool = DrawArea.DrawToolType.BarcodeEAN;
				showtip(barcodetip);
			}
			else if (name == "ToolBarBtn_barcode39")
			{
				drawArea.ActiveTool = DrawArea.DrawToolType.Barcode39;
				showtip(barcodetip);
			}
			else if (name == "ToolBarBtn_barcode93")
			{
				drawArea.ActiveTool = DrawArea.DrawToolType.Barcode93;
				showtip(barcodetip);
			}
			else if (name == "ToolBarBtn_barcodeitf14")
			{
				drawArea.ActiveTool = DrawArea.DrawToolType.Barcodeitf14;
				showtip(barcodetip);
			}
			else if (name == "ToolBarBtn_Qrcode")
			{
				drawArea.ActiveTool = DrawArea.DrawToolType.Qrcode;
				showtip(barcodetip);
			}
			else if (name == "ToolBarBtn_barcode128b")
			{
				drawArea.ActiveTool = DrawArea.DrawToolType.BarcodeGS1_128;
				showtip(barcodetip);
			}
			else if (name == "ToolBarBtn_pdf417")
			{
				drawArea.ActiveTool = DrawArea.DrawToolType.Pdf417;
				showtip(barcodetip);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void textBox1_KeyPress_1(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		/// <summary>
		/// Releasing Tab re-syncs the panel with whatever is selected at that moment.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void drawArea_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Tab)
			{
				setproperty();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tbopen_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tbalign_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ToolStripMenuItemleftalign_Click(object sender, EventArgs e)
		{
			commandalign();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void quitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void spaceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			commandspaceequallyv();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tbspaceverti_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void spacehorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			commandspaceequallyh();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void alignhorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			commandalignhor();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void selecAllTextMenuItem_Click(object sender, EventArgs e)
		{
			drawArea.GraphicsList.SelectAllByType(DrawObject.GetCategoryName(DrawObject.Category.类别_文本));
			drawArea.Refresh();
			setproperty();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void selectAllRectMenuItem_Click(object sender, EventArgs e)
		{
			drawArea.GraphicsList.SelectAllByType(DrawObject.GetCategoryName(DrawObject.Category.类别_矩形));
			drawArea.Refresh();
			setproperty();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void selectAllHLineMenuItem_Click(object sender, EventArgs e)
		{
			drawArea.GraphicsList.SelectAllByType(DrawObject.GetCategoryName(DrawObject.Category.类别_横线));
			drawArea.Refresh();
			setproperty();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void selectAllVLineMenuItem_Click(object sender, EventArgs e)
		{
			drawArea.GraphicsList.SelectAllByType(DrawObject.GetCategoryName(DrawObject.Category.类别_纵线));
			drawArea.Refresh();
			setproperty();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void selectAllLineMenuItem_Click(object sender, EventArgs e)
		{
			drawArea.GraphicsList.SelectAllByType(DrawObject.GetCategoryName(DrawObject.Category.类别_线));
			drawArea.Refresh();
			setproperty();
		}

		/// <summary>
		/// Draws the vertical ruler. step is in pixels per millimetre: dpiY / 2.54 gives pixels per
		/// centimetre, and / 10 gives pixels per millimetre, scaled by Parameter.scale. At 96 dpi
		/// and scale 1 this is about 3.78 pixels. Ticks are 5 pixels long, every fifth tick is 8
		/// and every tenth is 12 with a label. The labels 0, 1, 2 therefore count centimetres.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void drawvscale(System.Drawing.Graphics g)
		{
			System.Drawing.Font font = new System.Drawing.Font("Verdana", 9f);
			System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 1f);
			System.Drawing.Point point = default(System.Drawing.Point);
			System.Drawing.Point point2 = default(System.Drawing.Point);
			int width = panel_vscale.Width;
			int height = panel_vscale.Height;
			point.X = width - 1;
			point.Y = 0;
			point2.X = width - 1;
			point2.Y = height;
			g.DrawLine(pen, point, point2);
			double step = Parameter.dpiY / 2.54 / 10.0 * (double)Parameter.scale;
			point.X = width - 1;
			point2.X = width - 12;
			int tick = 0;
			int minorTick = 0;
			int label = 0;
			double position = 0.0;
			// position accumulates as a double and is truncated only when drawn, so rounding does
			// not build up over the length of the ruler.
			while (position < (double)height)
			{
				point.Y = (int)position;
				point2.Y = (int)position;
				// Tracing: at tick 5 minorTick reaches 5, draws the half-centimetre mark and
				// resets. At tick 10 it reaches 5 again, but the check on tick % 10 then lengthens
				// the mark to 12.
				if (minorTick >= 5)
				{
					point2.X = width - 8;
					minorTick = 0;
				}
				else
				{
					point2.X = width - 5;
				}
				if (tick % 10 == 0)
				{
					point2.X = width - 12;
					g.DrawString(label.ToString(), font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), width - 20, (int)position);
					label++;
				}
				g.DrawLine(pen, point, point2);
				tick++;
				minorTick++;
				position += step;
			}
			pen.Dispose();
		}

		/// <summary>
		/// Draws the horizontal ruler in the same way, using dpiX. Its ticks rise from the line at
		/// y = scale - 1, where scale is the form's field and not Parameter.scale. The initial
		/// point2.Y is replaced inside the loop on every tick.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void drawhscale(System.Drawing.Graphics g)
		{
			System.Drawing.Font font = new System.Drawing.Font("Verdana", 9f);
			System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 1f);
			System.Drawing.Point point = default(System.Drawing.Point);
			System.Drawing.Point point2 = default(System.Drawing.Point);
			point.X = 0;
			point.Y = scale - 1;
			int width = panel_hscale.Width;
			point2.X = width;
			point2.Y = scale - 1;
			g.DrawLine(pen, point, point2);
			double step = Parameter.dpiX / 2.54 / 10.0 * (double)Parameter.scale;
			point.Y = scale - 1;
			point2.Y = scale - 6;
			int tick = 0;
			int minorTick = 0;
			int label = 0;
			double position = 0.0;
			while (position < (double)width)
			{
				point.X = (int)position;
				point2.X = (int)position;
				if (minorTick >= 5)
				{
					point2.Y = scale - 8;
					minorTick = 0;
				}
				else
				{
					point2.Y = scale - 5;
				}
				if (tick % 10 == 0)
				{
					point2.Y = scale - 12;
					g.DrawString(label.ToString(), font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), (int)position, scale - 20);
					label++;
				}
				g.DrawLine(pen, point, point2);
				tick++;
				minorTick++;
				position += step;
			}
			pen.Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void panel_hscale_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void pbhscale_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Redraws the ruler on every paint of its control, so it follows size and scale
			// changes.
			drawhscale(e.Graphics);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void pbvscale_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			drawvscale(e.Graphics);
		}

		/// <summary>
		/// Accepts only digits and backspace. Any other key is marked handled, so the text box
		/// drops it. base.OnKeyPress raises the form's own KeyPress event with the same arguments
		/// first. char.IsDigit also accepts Unicode decimal digits outside 0–9.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void txtrepeatx_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.KeyChar != '\b' && !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void menulastmodel_Click(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void button3_Click_1(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Moves the selection to the bottom of the drawing order. The menu is enabled only for a
		/// single selection. Unlike the align commands, this marks the document dirty
		/// unconditionally.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void mumovetobottom_Click(object sender, EventArgs e)
		{
			drawArea.GraphicsList.movetobottom();
			drawArea.Refresh();
			drawArea.SetDirty();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void mumovetotop_Click(object sender, EventArgs e)
		{
			// Same as moving to the bottom, but brings the selection to the top.
			drawArea.GraphicsList.movetotop();
			drawArea.Refresh();
			drawArea.SetDirty();
		}
	}
}
