using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace JalreRa.AndroidMessages {
    /// <summary>
    /// MessageType
    /// Indicate the type of parameter panel that was created and is being managed using the 
    /// IMessageParameter interface class.
    /// </summary>
    public enum MessageType {
        /// <summary>
        /// MessageType
        /// Null Indicator. Should never be used.
        /// </summary>
        NONE = 0,

        /// <summary>
        /// MessageType
        /// Indicates the panel is a truck list parameter control.
        /// </summary>
        TRUCK,

        /// <summary>
        /// MessageType
        /// Inidicates the panel is a driver list parameter control.
        /// </summary>
        DRIVER,

        /// <summary>
        /// MessageType
        /// Inidicates the panel is a route parameter control.
        /// </summary>
        ROUTE
    }


    /// <summary>
    /// Contract for a message parameter panel. GetDate1 and GetDate2 are meaningful only when
    /// HasDate1 and HasDate2 return true. Call isValid before ParamList, which returns the XIDs
    /// selected on the panel; their kind (truck, driver or route) follows GetMessageType.
    /// ResetControl clears all selections. SetSelectedValues with resetCurrentSelections false
    /// toggles the given values onto the current selection instead of replacing it.
    /// </summary>
    public interface IMessageParameter {
        /// <summary>
        /// HasDate1
        /// Indicate if this panel has a control to select a Date 1 value
        /// </summary>
        /// <returns>Boolean-TRUE indicates Date 1 is handled. FALSE indicates no date</returns>
        bool HasDate1();

        /// <summary>
        /// HasDate2
        /// Indicate if this panel has a control to select a Date 2 value
        /// </summary>
        /// <returns>Boolean-TRUE indicates Date 2 is handled. FALSE indicates no date</returns>
        bool HasDate2();

        /// <summary>
        /// GetDate1
        /// Get the DateTime value of the Date 1 control
        /// </summary>
        /// <returns>DateTime-Value of Date 1</returns>
        DateTime GetDate1();

        /// <summary>
        /// GetDate2
        /// Get the DateTime value of the Date 2 control
        /// </summary>
        /// <returns>DateTime-Value of Date 2</returns>
        DateTime GetDate2();

        /// <summary>
        /// ParamList()
        /// Returns a list of parameters associated to the appropriate message command
        /// </summary>
        /// <returns>List of Integers for parameters</returns>
        List<int> ParamList();

        /// <summary>
        /// isValid
        /// Verifies that one or more items have been selected as a parameter using the
        /// parameter control
        /// </summary>
        /// <returns>Boolean-TRUE indicates the user has selected something as a parameter. FALSE indicates nothing has been selected</returns>
        bool isValid();

        /// <summary>
        /// ResetControl
        /// Sets the Parameter to it's default startup state and clears all selections
        /// </summary>
        void ResetControl();

        /// <summary>
        /// GetMessageType
        /// Returns the type of parameter panel that was created.
        /// </summary>
        /// <returns>MessageType-Enumerated list TRUCK, DRIVER, ROUTE</returns>
        MessageType GetMessageType();

        /// <summary>
        /// SetSelectedValues()
        /// Select or toggle the selection of a parameter value for the param list
        /// </summary>
        /// <param name="values">XIDs of Trucks, Drivers, or Routes to select on the parameter panel</param>
        /// <param name="resetCurrentSelections">Boolean-TRUE indicates clear the items that are currently selected.  FALSE indicates do not clear.</param>
        void SetSelectedValues(List<int> values, bool resetCurrentSelections);
    }
}
