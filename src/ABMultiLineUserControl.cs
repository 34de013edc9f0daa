/*
 * Hosts an address-book style multi-line cell in a DataGridView, where the cell's text is split on
 * CRLF and shown as one clickable link per line. Each link dials, emails or opens a map search
 * depending on the column. Cells that are not being edited are drawn by feeding their text into
 * one shared, per-thread ABMultiLineUserControlEdit and copying its rendered bitmap over the cell.
 * The cell being edited is instead covered by an ABMultiLineCellEditingControl. Rows whose Tag
 * packet marks them as a group get only the base text-box painting and no editing control. Row
 * selection is tracked as "1"/"0" text in column 7, and a row's normal colour is stored as a Color
 * in cell 0's Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI;

/// <summary>
/// Column whose template is an ABMultiLineCell, so every new cell in the column paints and edits
/// through that class.
/// </summary>
public class ABMultiLineColumn : DataGridViewColumn
{
	public ABMultiLineColumn()
	{
		ReadOnly = false;
		CellTemplate = new ABMultiLineCell();
	}
}

/// <summary>
/// Text-box cell that paints its text as a list of links and chooses its editing control per row.
/// </summary>
public class ABMultiLineCell : DataGridViewTextBoxCell
{
	/// <summary>
	/// One bitmap per thread, created lazily and reallocated in Paint whenever a cell's size
	/// differs from the previous one.
	/// </summary>
	[ThreadStatic]
	private static Bitmap renderingBitmap;

	/// <summary>
	/// One off-screen control per thread, shared by every cell on that thread; Paint reconfigures
	/// it for each cell before rendering it.
	/// </summary>
	[ThreadStatic]
	private static ABMultiLineUserControlEdit paintingABMultiLineUserControl;

	/// <summary>
	/// Only the first cell built on a thread creates the shared control and bitmap; the bitmap
	/// starts at the control's designer size of 497x48.
	/// </summary>
	public ABMultiLineCell()
	{
		if (paintingABMultiLineUserControl == null)
		{
			paintingABMultiLineUserControl = new ABMultiLineUserControlEdit();
		}
		if (renderingBitmap == null)
		{
			renderingBitmap = new Bitmap(paintingABMultiLineUserControl.Width, paintingABMultiLineUserControl.Height);
		}
	}

	public override object Clone()
	{
		return base.Clone() as DataGridViewTextBoxCell;
	}

	/// <summary>
	/// A row counts as a group when its Tag holds a dbPacket with a non-empty "Open" or
	/// "MoreResults" value; a null Tag gives false.
	/// </summary>
	public static bool IsGroup(DataGridView aGrid, int RowIndex)
	{
		dbPacket dbPacket = (dbPacket)aGrid.Rows[RowIndex].Tag;
		bool result = false;
		if (dbPacket != null)
		{
			if (dbPacket.get_Value("Open", null) != null && dbPacket.get_Value("Open", null).ToString() != "")
			{
				result = true;
			}
			if (dbPacket.get_Value("MoreResults", null) != null && dbPacket.get_Value("MoreResults", null).ToString() != "")
			{
				result = true;
			}
		}
		return result;
	}

	protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
	{
		// Base painting runs first; the rendered control is then copied over it.
		base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
		Point currentCellAddress = DataGridView.CurrentCellAddress;
		// True only for the current cell while an editing control is active; that cell is covered
		// by the live control, so only the base painting is done for it.
		bool flag = currentCellAddress.X == ColumnIndex && currentCellAddress.Y == rowIndex && DataGridView.EditingControl != null;
		CompositingMode compositingMode = graphics.CompositingMode;
		graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
		// SourceCopy makes the bitmap's pixels replace what the base drew rather than blend with
		// it; the mode is restored once painting is done.
		graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
		if (!flag)
		{
			// BorderWidths packs left/top/right/bottom widths into X/Y/Width/Height, so Right is
			// left+right and Bottom is top+bottom. For example, a cell at (100,20,200,48) with
			// only 1px right and bottom borders becomes (100,20,199,47).
			Rectangle rectangle = BorderWidths(advancedBorderStyle);
			Rectangle adjustedEditingControlBounds = cellBounds;
			adjustedEditingControlBounds.Offset(rectangle.X, rectangle.Y);
			adjustedEditingControlBounds.Width -= rectangle.Right;
			adjustedEditingControlBounds.Height -= rectangle.Bottom;
			adjustedEditingControlBounds = GetAdjustedEditingControlBounds(adjustedEditingControlBounds, cellStyle);
			if (!IsGroup(DataGridView, rowIndex))
			{
				if (paintingABMultiLineUserControl.UCGridRef != DataGridView)
				{
					paintingABMultiLineUserControl.UCGridRef = DataGridView;
				}
				paintingABMultiLineUserControl.Width = adjustedEditingControlBounds.Width;
				paintingABMultiLineUserControl.Height = adjustedEditingControlBounds.Height;
				// ListData only rebuilds the link labels when the text differs from the previous
				// cell's, so repeated paints of equal text reuse the labels.
				paintingABMultiLineUserControl.ListData = (string)DataGridView.Rows[rowIndex].Cells[ColumnIndex].Value;
				DataGridView.Rows[rowIndex].Cells[2].Value.ToString();
				// Setting RowIndex picks the background from the row's selection flag or stored
				// colour before the control is rendered.
				paintingABMultiLineUserControl.RowIndex = rowIndex;
				Rectangle srcRect = new Rectangle(0, 0, adjustedEditingControlBounds.Width, adjustedEditingControlBounds.Height);
				// Skips cells collapsed to zero width or height, for which a Bitmap can't be
				// created.
				if (srcRect.Width > 0 && srcRect.Height > 0)
				{
					if (renderingBitmap.Size != adjustedEditingControlBounds.Size)
					{
						renderingBitmap.Dispose();
						renderingBitmap = new Bitmap(adjustedEditingControlBounds.Width, adjustedEditingControlBounds.Height);
					}
					MonoWinForms.DrawToBitmap(paintingABMultiLineUserControl, renderingBitmap, srcRect);
					graphics.DrawImage(renderingBitmap, new Rectangle(adjustedEditingControlBounds.Location, adjustedEditingControlBounds.Size), srcRect, GraphicsUnit.Pixel);
				}
			}
		}
		graphics.CompositingMode = compositingMode;
	}

	private ABMultiLineCellEditingControl EditingControl => DataGridView.EditingControl as ABMultiLineCellEditingControl;

	public override void PositionEditingControl(bool setLocation, bool setSize, Rectangle cellBounds, Rectangle cellClip, DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
	{
		// Both this method and Paint pass their bounds through GetAdjustedEditingControlBounds, so
		// the live control lands on the same rectangle that Paint draws.
		Rectangle adjustedEditingControlBounds = MonoWinForms.PositionEditingPanel(this, BorderWidths, cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
		adjustedEditingControlBounds = GetAdjustedEditingControlBounds(adjustedEditingControlBounds, cellStyle);
		DataGridView.EditingControl.Location = new Point(adjustedEditingControlBounds.X, adjustedEditingControlBounds.Y);
		DataGridView.EditingControl.Size = new Size(adjustedEditingControlBounds.Width, adjustedEditingControlBounds.Height);
	}

	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public override void DetachEditingControl()
	{
		DataGridView dataGridView = DataGridView;
		if (dataGridView == null || dataGridView.EditingControl == null)
		{
			throw new InvalidOperationException("Cell is detached or its grid has no editing control.");
		}
		if (dataGridView.EditingControl is ABMultiLineCellEditingControl)
		{
			ABMultiLineCellEditingControl aBMultiLineCellEditingControl = dataGridView.EditingControl as ABMultiLineCellEditingControl;
			if (aBMultiLineCellEditingControl != null)
			{
				// Resetting the row to -1 turns the editing control's background white before the
				// base class detaches it.
				ClearUserControl(aBMultiLineCellEditingControl);
			}
		}
		base.DetachEditingControl();
	}

	private void ClearUserControl(ABMultiLineCellEditingControl PresenceUserControlEdit)
	{
		PresenceUserControlEdit.RowIndex = -1;
	}

	/// <summary>
	/// Returns the bounds unchanged.
	/// </summary>
	private Rectangle GetAdjustedEditingControlBounds(Rectangle editingControlBounds, DataGridViewCellStyle cellStyle)
	{
		return editingControlBounds;
	}

	public override Type EditType
	{
		get
		{
			// Decides from the first selected row, not from this cell's own row. With no
			// selection, or when that row is a group, it returns null, which leaves the cell
			// without an editing control.
			if (DataGridView.SelectedRows.Count > 0)
			{
				if (!IsGroup(DataGridView, DataGridView.SelectedRows[0].Index))
				{
					return typeof(ABMultiLineCellEditingControl);
				}
				return null;
			}
			return null;
		}
	}

	public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
	{
		// The base text-box initialization runs only when
		// MonoWinForms.TextBoxCellKeepsEditingControl is true.
		if (MonoWinForms.TextBoxCellKeepsEditingControl) base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
	}

	public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
	{
		// When MonoWinForms.CommitsEdit(this) is false, the stored Value is returned unchanged and
		// the edit has no effect.
		return MonoWinForms.CommitsEdit(this) ? base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter) : Value;
	}
}

/// <summary>
/// Live editing control placed over the current cell; it reuses the link-list display and takes its
/// grid and row from the DataGridView.
/// </summary>
public class ABMultiLineCellEditingControl : ABMultiLineUserControlEdit, IDataGridViewEditingControl
{
	private DataGridView dataGridView;

	private bool valueChanged;

	private int rowIndex;

	public virtual DataGridView EditingControlDataGridView
	{
		get
		{
			return dataGridView;
		}
		set
		{
			dataGridView = value;
			// Sharing the grid with UCGridRef lets the row colouring, selection clicks and device
			// lookup work against the hosting grid.
			UCGridRef = dataGridView;
		}
	}

	public virtual void PrepareEditingControlForEdit(bool selectAll)
	{
		// Loads the current cell's text, then picks the link action from the column: 3 telephone,
		// 4 email, 5 address. Any other column keeps the previous DataType.
		ListData = (string)dataGridView.Rows[rowIndex].Cells[dataGridView.CurrentCell.ColumnIndex].Value;
		switch (dataGridView.CurrentCell.ColumnIndex)
		{
		case 3:
			DataType = ABColumnDataType.Telephone;
			break;
		case 4:
			DataType = ABColumnDataType.Email;
			break;
		case 5:
			DataType = ABColumnDataType.Address;
			break;
		}
		// Set last, so the background is chosen for the row whose data was just loaded.
		RowIndex = rowIndex;
	}

	public virtual bool EditingControlValueChanged
	{
		get
		{
			return valueChanged;
		}
		set
		{
			valueChanged = value;
		}
	}

	public virtual bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
	{
		// Never claims a key, so the grid handles all keyboard input while this control is shown.
		return false;
	}

	public virtual object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
	{
		// Always reports an empty string; no code in this control changes the list text.
		return "";
	}

	private void NotifyDataGridViewOfValueChange()
	{
		// Only the first change after a reset tells the grid the cell is dirty; later calls do
		// nothing until EditingControlValueChanged is set back to false.
		if (!valueChanged)
		{
			valueChanged = true;
			dataGridView.NotifyCurrentCellDirty(dirty: true);
		}
	}

	public virtual bool RepositionEditingControlOnValueChange => false;

	public virtual Cursor EditingPanelCursor => Cursors.Default;

	public virtual void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
	{
		// A partly transparent cell colour is made opaque, for example ARGB(128,200,200,255)
		// becomes (255,200,200,255), and the editing panel behind the control gets the same
		// colour.
		if (dataGridViewCellStyle.BackColor.A < byte.MaxValue)
		{
			Color backColor = Color.FromArgb(255, dataGridViewCellStyle.BackColor);
			BackColor = backColor;
			dataGridView.EditingPanel.BackColor = backColor;
		}
		else
		{
			BackColor = dataGridViewCellStyle.BackColor;
		}
		ForeColor = dataGridViewCellStyle.ForeColor;
	}

	public virtual object EditingControlFormattedValue
	{
		get
		{
			return GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
		}
		set
		{
			Text = (string)value;
		}
	}

	public virtual int EditingControlRowIndex
	{
		get
		{
			return rowIndex;
		}
		set
		{
			rowIndex = value;
		}
	}
}

/// <summary>
/// Displays a CRLF-separated string as a column of link labels and colours itself from the grid row
/// given in RowIndex.
/// </summary>
public class ABMultiLineUserControlEdit : UserControl
{
	public enum ABColumnDataType
	{
		Telephone,
		Email,
		Address
	}

	/// <summary>
	/// The device is whatever the grid's Tag holds. If the Tag isn't an IDeviceTelephony, the error
	/// is logged and null is returned, which sends MakeCall to the global device.
	/// </summary>
	private IDeviceTelephony m_Device
	{
		get
		{
			try
			{
				if (UCGridRef != null)
				{
					return (IDeviceTelephony)UCGridRef.Tag;
				}
				return null;
			}
			catch (Exception ex)
			{
				Common.DealError(ex.Message + "  @  ABMultiLineUserControlEdit.m_Device");
				return null;
			}
		}
	}

	public DataGridView UCGridRef;

	/// <summary>
	/// Column 7 holds the row selection flag, "1" meaning selected. RowIndex and the click handler
	/// use the literal 7 directly.
	/// </summary>
	private const int iColSelected = 7;

	public ToolTip toolTip;

	public ABColumnDataType DataType;

	private int _RowIndex;

	private string _ListData;

	private IContainer components;

	private TableLayoutPanel tableLayoutPanel1;

	public ABMultiLineUserControlEdit()
	{
		InitializeComponent();
		try
		{
			// Only controls present right after InitializeComponent get the click handler, which
			// here is the table panel; link labels added later are not wired to it.
			foreach (Control control in Controls)
			{
				control.MouseClick += ABMultiLineUserControlEdit_MouseClick;
			}
		}
		catch (Exception ex)
		{
			Common.DealError(ex.Message + "  @  ABMultiLineUserControlEdit.ABMultiLineUserControlEdit");
		}
		toolTip = new ToolTip();
		BackgroundGradient();
	}

	/// <summary>
	/// Builds a client-sized bitmap with one-pixel top and bottom border lines and stretches it as
	/// the background, so the lines follow resizes.
	/// </summary>
	private void BackgroundGradient()
	{
		Bitmap bitmap;
		using (Graphics cg = CreateGraphics())
		{
			bitmap = new Bitmap(ClientSize.Width, ClientRectangle.Height, cg);
		}
		using (Graphics g = Graphics.FromImage(bitmap))
		using (Pen bottomPen = new Pen(StyleProvider.RowBottomBorderColor, 1f))
		using (Pen topPen = new Pen(StyleProvider.RowTopBorderColor, 1f))
		{
			g.DrawLine(bottomPen, new Point(0, ClientRectangle.Height - 1), new Point(ClientRectangle.Width, ClientRectangle.Height - 1));
			g.DrawLine(topPen, new Point(0, 0), new Point(ClientRectangle.Width, 0));
		}
		BackgroundImageLayout = ImageLayout.Stretch;
		BackgroundImage = bitmap;
	}

	public int RowIndex
	{
		set
		{
			_RowIndex = value;
			// Colour priority: the selection flag "1" in column 7 gives the selected colour;
			// otherwise a Color in cell 0's Tag; otherwise white. With no grid or a row of -1, the
			// result is white.
			if (UCGridRef != null && _RowIndex != -1)
			{
				if (UCGridRef.Rows[_RowIndex].Cells[7].Value != null && UCGridRef.Rows[_RowIndex].Cells[7].Value.ToString() == "1")
				{
					BackColor = StyleProvider.RowSelectedColour;
					tableLayoutPanel1.BackColor = StyleProvider.RowSelectedColour;
				}
				else if (UCGridRef.Rows[_RowIndex].Cells[0].Tag != null)
				{
					Color color = (Color)UCGridRef.Rows[_RowIndex].Cells[0].Tag;
					BackColor = color;
					tableLayoutPanel1.BackColor = color;
				}
				else
				{
					tableLayoutPanel1.BackColor = Color.White;
					BackColor = Color.White;
				}
			}
			else
			{
				tableLayoutPanel1.BackColor = Color.White;
				BackColor = Color.White;
			}
		}
	}

	public string ListData
	{
		get
		{
			return _ListData;
		}
		set
		{
			// Rebuilding happens only on a real change, which matters because Paint assigns this
			// for every painted cell.
			if (!(_ListData == value))
			{
				_ListData = value;
				PopulateListView();
			}
		}
	}

	private void PopulateListView()
	{
		// Children are copied to an array before disposal, because disposing a control removes it
		// from its parent's collection, which would shift the live collection during the loop.
		Control[] oldControls = new Control[tableLayoutPanel1.Controls.Count];
		tableLayoutPanel1.Controls.CopyTo(oldControls, 0);
		foreach (Control control in oldControls)
		{
			control.Dispose();
		}
		tableLayoutPanel1.Controls.Clear();
		if (_ListData != null)
		{
			string[] separator = new string[1] { "\r\n" };
			// StringSplitOptions.None keeps empty lines, so "a\r\n\r\nb" yields three labels, with
			// an empty one in the middle; each string goes into the next table row, starting at
			// row 0.
			string[] array = _ListData.Split(separator, StringSplitOptions.None);
			int num = 0;
			string[] array2 = array;
			foreach (string text in array2)
			{
				LinkLabel linkLabel = new LinkLabel();
				linkLabel.Margin = new Padding(0, 0, 0, 0);
				linkLabel.Font = StyleProvider.MultiLinePhoneNumberFont;
				linkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
				linkLabel.Text = text;
				linkLabel.AutoEllipsis = true;
				// AutoSize is bounded to a 19px height so long entries are cut with an ellipsis
				// instead of growing the row.
				linkLabel.Height = 19;
				linkLabel.MaximumSize = new Size(0, 19);
				linkLabel.BackColor = Color.Transparent;
				linkLabel.AutoSize = true;
				linkLabel.ForeColor = StyleProvider.PhoneNumberColor;
				linkLabel.LinkColor = StyleProvider.PhoneNumberColor;
				linkLabel.Click += Lbl_Click;
				tableLayoutPanel1.Controls.Add(linkLabel, 0, num);
				num++;
			}
		}
	}

	private void Lbl_Click(object sender, EventArgs e)
	{
		// Acts on the clicked label's text according to DataType, which
		// PrepareEditingControlForEdit sets from the column.
		switch (DataType)
		{
		case ABColumnDataType.Telephone:
			MakeCall(Common.DigitsOnly((sender as LinkLabel).Text, true));
			break;
		case ABColumnDataType.Email:
			SendEmail((sender as LinkLabel).Text);
			break;
		case ABColumnDataType.Address:
			OpenMaps((sender as LinkLabel).Text);
			break;
		}
	}

	private void SendEmail(string Email)
	{
		// An empty entry does nothing; otherwise the mailto URI is opened by the system's default
		// handler.
		if (Email.Length > 0)
		{
			System.Diagnostics.Process.Start("mailto:" + Email);
		}
	}

	private void MakeCall(string Tel)
	{
		// Uses the grid's device when present, else the global UCClientUi.gDevice. In either case
		// an "OFFHOOK" device gets a transfer set up to the number instead of a new call.
		if (m_Device == null)
		{
			if (UCClientUi.gDevice.State == "OFFHOOK")
			{
				((IDeviceTelephony)UCClientUi.gDevice).SetupTransfer("*", Tel);
			}
			else
			{
				((IDeviceTelephony)UCClientUi.gDevice).MakeCall(Tel, "");
			}
		}
		else if (m_Device.State == "OFFHOOK")
		{
			m_Device.SetupTransfer("*", Tel);
		}
		else
		{
			m_Device.MakeCall(Tel, "");
		}
	}

	private void OpenMaps(string Address)
	{
		// Escaping keeps spaces and symbols inside the query, so "1 Main St" becomes
		// q=1%20Main%20St.
		System.Diagnostics.Process.Start("http://maps.google.com/?q=" + Uri.EscapeDataString(Address));
	}

	private void ABMultiLineUserControlEdit_MouseClick(object sender, MouseEventArgs e)
	{
		// Marks this row selected (colour and flag "1") and repaints it. It then clears the first
		// other row flagged "1", restoring its cell 0 Tag colour or white, and stops there, so at
		// most one other row is cleared per click. Any exception is logged.
		try
		{
			UCGridRef.Rows[_RowIndex].DefaultCellStyle.BackColor = StyleProvider.RowSelectedColour;
			UCGridRef.Rows[_RowIndex].DefaultCellStyle.SelectionBackColor = StyleProvider.RowSelectedColour;
			UCGridRef.Rows[_RowIndex].Cells[7].Value = "1";
			UCGridRef.InvalidateRow(_RowIndex);
			BackColor = StyleProvider.RowSelectedColour;
			tableLayoutPanel1.BackColor = StyleProvider.RowSelectedColour;
			for (int i = 0; i <= UCGridRef.Rows.Count - 1; i++)
			{
				if (i != _RowIndex && UCGridRef.Rows[i].Cells[7].Value != null && UCGridRef.Rows[i].Cells[7].Value.ToString() == "1")
				{
					if (UCGridRef.Rows[i].Cells[0].Tag != null)
					{
						UCGridRef.Rows[i].DefaultCellStyle.BackColor = (Color)UCGridRef.Rows[i].Cells[0].Tag;
						UCGridRef.Rows[i].DefaultCellStyle.SelectionBackColor = (Color)UCGridRef.Rows[i].Cells[0].Tag;
					}
					else
					{
						UCGridRef.Rows[i].DefaultCellStyle.BackColor = Color.White;
						UCGridRef.Rows[i].DefaultCellStyle.SelectionBackColor = Color.White;
					}
					UCGridRef.Rows[i].Cells[7].Value = "0";
					UCGridRef.InvalidateRow(i);
					break;
				}
			}
		}
		catch (Exception ex)
		{
			Common.DealError(ex.Message + "  @  ABMultiLineUserControlEdit.ABMultiLineUserControlEdit_MouseClick");
		}
	}

	private void ABMultiLineUserControlEdit_Paint(object sender, PaintEventArgs e)
	{
		// Draws a bottom border line only while bound to a row whose height isn't 3.
		if (UCGridRef != null && _RowIndex != -1 && UCGridRef.Rows[_RowIndex].Height != 3)
		{
			e.Graphics.DrawLine(new Pen(StyleProvider.RowBottomBorderColor, 1f), new Point(0, ClientRectangle.Height - 1), new Point(ClientRectangle.Width, ClientRectangle.Height - 1));
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Lays out a single full-width, auto-height column anchored on all sides within a 497x48
	/// control; PopulateListView fills its rows.
	/// </summary>
	private void InitializeComponent()
	{
		this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		this.SuspendLayout();
		// 
		// tableLayoutPanel1
		// 
		this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
		this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
		this.tableLayoutPanel1.ColumnCount = 1;
		this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 3);
		this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		this.tableLayoutPanel1.RowCount = 1;
		this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		this.tableLayoutPanel1.Size = new System.Drawing.Size(497, 44);
		this.tableLayoutPanel1.TabIndex = 0;
		// 
		// ABMultiLineUserControlEdit
		// 
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.Controls.Add(this.tableLayoutPanel1);
		this.DoubleBuffered = true;
		this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.Name = "ABMultiLineUserControlEdit";
		this.Size = new System.Drawing.Size(497, 48);
		this.ResumeLayout(false);
	}
}
