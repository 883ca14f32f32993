/*
 * Delegate types for grid row events.
 */
using System;

namespace TxInterface
{
	// Handlers of the row events raised by TxDataGrid, TxDataGridViewRowMove and
	// TxDataGridViewWithDelete.
	public delegate void OnDeleteRowEventHandler(object sender, OnDeleteRowEventArgs e);
	public delegate void OnMoveRowEventHandler(object sender, OnMoveRowEventArgs e);
	public delegate void OnSortRowsEventHandler(object sender, OnSortRowsEventArgs e);
	/// <summary>
	/// It takes the same argument type as the before-sort handler.
	/// </summary>
	public delegate void OnAfterSortRowsEventHandler(object sender, OnSortRowsEventArgs e);
	/// <summary>
	/// The F5 handler passes only the sender, with no event data.
	/// </summary>
	public delegate void OnF5PressEventHandler(object sender);
	public delegate void OnRowDeleteEventHandler(object sender, OnRowDeleteArgs e);
}
