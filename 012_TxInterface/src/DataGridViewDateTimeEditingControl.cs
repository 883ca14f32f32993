/*
 * A TxDateTimePicker adapted as the grid's in-place editor for date cells. Changes arrive from
 * typed text, from the picker's ValueChanged event while the control has focus, or from a value
 * pushed in through EditingControlFormattedValue. Each one sets valueChanged and, once the grid
 * has assigned itself through EditingControlDataGridView, marks the grid's current cell dirty so
 * the edit gets committed. The value returns to the grid as a short date string.
 */
using System;
using System.Windows.Forms;
using MelveZo;

namespace TxInterface
  {
    public class DataGridViewDateTimeEditingControl: TxDateTimePicker, IDataGridViewEditingControl
      { 
      protected int rowIndex;
      protected DataGridView dataGridView;
      protected bool         valueChanged;

      public DataGridViewDateTimeEditingControl()
        {
        }

      private void DataGridViewDateTimeEditingControl_ValueChanged(object sender, EventArgs e)
        { NotifyDataGridViewOfValueChange(); 
        }

      /// <summary>
      /// Typed text counts as an edit even while the ValueChanged handler is detached, for example
      /// before the control is entered.
      /// </summary>
      protected override void OnTextChanged(System.EventArgs e)
        {
        base.OnTextChanged(e);
        NotifyDataGridViewOfValueChange(); 
        }
      /// <summary>
      /// Handles entering the editor.
      /// </summary>
      protected override void OnEnter(EventArgs e)
        {
        // Attach the handler when entering the editor, and not in the constructor
        this.ValueChanged += new TxDateTimePicker.ValueChangedEventHandler(DataGridViewDateTimeEditingControl_ValueChanged);
        base.OnEnter(e);
        }

      /// <summary>
      /// Handles leaving the editor.
      /// </summary>
      protected override void OnLeave(EventArgs e)
        {
        // Removal with a new delegate instance still works, because delegates compare by target
        // and method. Without it, each re-entry would attach one more handler and send duplicate
        // dirty notifications.
        this.ValueChanged -= new TxDateTimePicker.ValueChangedEventHandler(DataGridViewDateTimeEditingControl_ValueChanged);
        base.OnLeave(e);
        }

      /////////////////////////////////
      // Implementing the IDataGridViewEditingControl interface
      /////////////////////////////////

      public Cursor EditingPanelCursor
        { get{  return Cursors.IBeam;} }

      public DataGridView EditingControlDataGridView
        {  get {   return dataGridView; }
           set {   dataGridView = value; }
        }

      public object EditingControlFormattedValue
        { get 
          {  return this.Value; }
          set 
            {  this.Value = Convert.ToDateTime(value.ToString()); 
               NotifyDataGridViewOfValueChange();
            }
        }

      /// <summary>
      /// The context is ignored, and only the date part is returned. A value of 3 March 14:30 comes
      /// back as the short date for 3 March, and the time is lost.
      /// </summary>
      public object GetEditingControlFormattedValue( DataGridViewDataErrorContexts context)
        { return this.Value.ToShortDateString(); }

      /// <summary>
      /// Keys the grid wants go to the grid; every other key stays with the picker.
      /// </summary>
      public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        { return !dataGridViewWantsInputKey;  }

      /// <summary>
      /// selectAll is ignored. Preparing for edit only switches the display format to short date.
      /// </summary>
      public void PrepareEditingControlForEdit(bool selectAll)
        { this.Format = DateFormats.ShortDateString;
        }

      public bool RepositionEditingControlOnValueChange
        { get{ return false; } }

      public int EditingControlRowIndex
        { get { return rowIndex; }
          set { rowIndex = value; } 
        }

      public void ApplyCellStyleToEditingControl( DataGridViewCellStyle dataGridViewCellStyle)
        {
        this.Font = dataGridViewCellStyle.Font; 
		    this.ForeColor = dataGridViewCellStyle.ForeColor; 
		    this.BackColor = dataGridViewCellStyle.BackColor;             
        }

      public bool EditingControlValueChanged
        {
        get { return valueChanged; }
        set { valueChanged = value;}
        }
      /// <summary>
      /// The flag is set even when no grid is attached yet, so EditingControlValueChanged still
      /// reports the change.
      /// </summary>
      protected virtual void NotifyDataGridViewOfValueChange()
        {
        valueChanged = true;
        if (dataGridView != null)
          { dataGridView.NotifyCurrentCellDirty(true);
          }
        }
      } // DataGridViewDateTimeEditingControl
  }
