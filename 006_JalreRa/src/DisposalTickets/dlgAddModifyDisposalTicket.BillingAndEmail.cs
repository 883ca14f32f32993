/*
 * Recalculates disposal and billing values on a disposal ticket's material grid rows, detects
 * unsaved edits when the form closes, and emails the saved ticket with its stored attachments.
 * Rate and UOM changes on a row run through chained helpers that read and write the same
 * DataRowView: a lookup sets the rate, then the quantity or total recomputation runs, and the
 * weight cap check may adjust the billing quantity and recompute again. Those helpers share the
 * ticket date picker, the note box, and the billing rate, total and UOM column objects, whose
 * editability they switch. Closing the form compares each row's original and current versions and
 * offers to save. Emailing saves first if needed, stages the ticket's stored files in the temp
 * folder, optionally zips them, sends, deletes the staging folder and logs the outcome.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using JalreRa.SendEmailDialog;
using TxInterface;
using TxObjects;
using TxObjects.EmailNotification;
using MelveZo;
using MelveZo.MessageDialogs;
using static MelveZo.TxLogging.TxLog;
using static MelveZo.User;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;

namespace JalreRa.DisposalTickets
{
	public partial class dlgAddModifyDisposalTicket : JalreRa.MDIChildFormBase.TxUIBaseForm
	{
		/// <summary>
		/// Runs when a row's disposal rate-of-UOM changes. If the quantity UOM cannot convert to
		/// the new one, it warns, puts back the value held in the old rate-UOM column and returns
		/// without touching the rate. Otherwise it looks up the facility's disposal rate for the
		/// material, the new UOM and the ticket date, or uses 0 after a notice, and then hands the
		/// row to the quantity update so the total follows the new rate.
		/// </summary>
		private void _DispUOMofRateRelatedUpdate(System.Data.DataRowView drv)
		{
			string strMaterial = drv[DGColNameDispMaterial].ToString();
			decimal dDispQty = (decimal)drv[DGColNameDispQty];
			string strDispUOM = drv[DGColNameDispUOM].ToString();
			decimal dDispRate = (decimal)drv[DGColNameDispRate];
			string strDispUOMofRate = drv[DGColNameDispUOMofRate].ToString();

			if(!TxUOM.HasConversionFactor(strDispUOM,strDispUOMofRate))
			{
				TxMessageDialog.Show("There's no conversion factor or cannot convert from '" + strDispUOM + "' to '" + strDispUOMofRate + "'.","Cannot Convert UOM Type",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				// Restoring the old value keeps the quantity UOM and rate UOM convertible, which
				// the total calculation depends on.
				drv[DGColNameDispUOMofRate] = drv[DGColNameOldDispUOMofRate];
				return;
			}

			if(txFacility.HasDisposalRate(strMaterial,strDispUOMofRate,this.dtTicketDate_ne.Value))
				dDispRate = txFacility.DisposalRate(strMaterial,ref strDispUOMofRate,this.dtTicketDate_ne.Value);
			else
			{
				TxMessageDialog.Show("The current facility does not have a default disposal rate for the given material and UOM type '" + strDispUOMofRate + "'.","No Disposal Rate",MessageBoxButtons.OK,MessageBoxIcon.Information);
				dDispRate = 0.00M;
			}
			drv[DGColNameDispRate] = dDispRate;

			_DispQtyRelatedUpdate(drv);
		}
		/// <summary>
		/// Disposal total is the quantity converted into the rate UOM times the rate. Example:
		/// quantity 3, conversion factor 2 and rate 5 give 3 × 2 × 5 = 30. When the UOMs match, no
		/// factor is applied. When no factor exists, the total is 0.
		/// </summary>
		private void _CalculateDispTotal(System.Data.DataRowView drv)
		{
			decimal dDispQty = (decimal)(drv[DGColNameDispQty]);
			string strDispUOM = drv[DGColNameDispUOM].ToString();
			decimal dDispRate = (decimal)drv[DGColNameDispRate];
			string strDispUOMofRate = drv[DGColNameDispUOMofRate].ToString();

			decimal dDispTotal = 0.00M;
			// The facility minimum is looked up for every call, but it is used only when the
			// quantity is zero. It is keyed on the material, the facility's disposal UOM for it,
			// the row UOM and the ticket date.
			decimal dMinDispQty = txFacility.GetFacilityMinDispQty(drv[DGColNameDispMaterial].ToString(), txFacility.DisposalUOM(drv[DGColNameDispMaterial].ToString(), dtTicketDate_ne.Value), strDispUOM, dtTicketDate_ne.Value);
			// A zero quantity is billed at the minimum without changing the stored quantity.
			// Example: minimum 2, matching UOMs and rate 10 give a total of 20.
			if (dDispQty == 0.00M)
			{
				dDispQty = dMinDispQty;
			}
			if(strDispUOM == strDispUOMofRate)
				dDispTotal = dDispQty;
			else
			{
				decimal dConversionFactor = 0.00M;
				if(TxUOM.HasConversionFactor(strDispUOM,strDispUOMofRate,out dConversionFactor))
				{
                    dDispTotal = dConversionFactor * dDispQty;
				}
				else
					dDispTotal = 0.00M;
			}
			drv[DGColNameDispTotal] = dDispTotal * dDispRate;
		}

        /// <summary>
        /// Fills the billing side of a row from rate tables. A customer id of 0 skips everything.
        /// The rate search falls back in order: the first lookup may pick its own UOM through the
        /// ref argument; then the row's disposal rate-of-UOM; then the facility billing UOM for the
        /// material, if it differs from both and the quantity UOM converts to it. If all of these
        /// fail, it shows a notice, bills in the quantity UOM at rate 0, and then runs the total
        /// and weight cap steps.
        /// </summary>
        private void _InitializeBillingCharges(int iCust, int iSite, int iServ, System.Data.DataRowView drv)
		{
			if (iCust != 0)
			{
				string strMaterial = drv[DGColNameDispMaterial].ToString();
				// A DBNull disposal quantity is treated as 0 so the conversion and total steps
				// still run.
				decimal dBillingQty = drv[DGColNameDispQty] == System.DBNull.Value ? 0.00M : (decimal)drv[DGColNameDispQty];
				string strBillingUOM = drv[DGColNameDispUOM].ToString();
				string strRateUOM = strBillingUOM;
				// "No Rate" acts as the not-found marker. Each lookup overwrites it through ref,
				// so every later test checks only the most recent lookup.
				string strRateProcessing = "No Rate";

                decimal dBillingRate = txFacility.BillingRate(iCust, iSite, iServ, strMaterial, dtTicketDate_ne.Value, ref strRateUOM, ref strRateProcessing);
				if (strRateProcessing == "No Rate")
				{
					if (strRateUOM != drv[DGColNameDispUOMofRate].ToString())
					{
						strRateUOM = drv[DGColNameDispUOMofRate].ToString();
						dBillingRate = txFacility.BillingRate(iCust,iSite,iServ,strMaterial,strRateUOM,dtTicketDate_ne.Value, ref strRateProcessing);
					}
					if (strRateProcessing == "No Rate")
					{
						var billingUOM = txFacility.BillingUOM(strMaterial, dtTicketDate_ne.Value);
						if (billingUOM != strBillingUOM && billingUOM != drv[DGColNameDispUOMofRate].ToString())
						{
							strRateUOM = billingUOM;
							if (TxUOM.HasConversionFactor(strBillingUOM, strRateUOM))
								dBillingRate = txFacility.BillingRate(iCust, iSite, iServ, strMaterial, strRateUOM, dtTicketDate_ne.Value, ref strRateProcessing);
						}
						if (strRateProcessing == "No Rate")
						{
							TxMessageDialog.Show("Cannot find a suitable billing rate for the selected customer, material and UOM type '" + strBillingUOM + "'.", "No Billing Rate", MessageBoxButtons.OK, MessageBoxIcon.Information);
							strRateUOM = strBillingUOM;
							dBillingRate = 0.00M;
						}
					}
				}
				
				bool bRateDisabled;
				// A processing string ending in "(V)" locks the rate, total and UOM columns and
				// sets RATETYPE to "V". Any other value leaves them editable with "F". After the
				// final fallback the string is still "No Rate", which ends in "ate", so the
				// columns stay editable.
				bRateDisabled = strRateProcessing.Substring(strRateProcessing.Length-3,3) == "(V)";
				colBillingRate.ReadOnly = bRateDisabled;
				colBillingRate.MakeCellsUnEditable = bRateDisabled;
				colTotalBilling.ReadOnly = bRateDisabled;
				colTotalBilling.MakeCellsUnEditable = bRateDisabled;
				colBillingUOM.ReadOnly = bRateDisabled;
				colBillingUOM.MakeCellsUnEditable = bRateDisabled;
				// Sets the rate source links. A "FACILITY" prefix stores the facility's LM05 id.
				// An exact "COMPANY", in any case, clears both links. Every other value, "No Rate"
				// included, stores the facility's CM09 id.
				if (strRateProcessing.StartsWith("FACILITY"))
				{
					drv["LM02_LM05ID"] = txFacility.LM05Id;
					drv["LM02_CM09ID"] = System.DBNull.Value;
				}
				else if (strRateProcessing.Equals("COMPANY", StringComparison.OrdinalIgnoreCase))
                {
					drv["LM02_CM09ID"] = System.DBNull.Value;
					drv["LM02_LM05ID"] = System.DBNull.Value;
				}
				else
                {
					drv["LM02_CM09ID"] = txFacility.CM09Id;
					drv["LM02_LM05ID"] = System.DBNull.Value;
				}
				drv["RATETYPE"] = (bRateDisabled) ? "V" : "F";

				// The note is cleared here before the weight cap check, which may write its own
				// note.
				txtNote2.Text = "";
				drv[DGColNameBillingRate] = dBillingRate;
				drv[DGColNameBillingUOM] = strRateUOM;
				drv[DGColNameBillingUOMofRate] = strRateUOM;

				// Converts the quantity from the disposal UOM into the chosen rate UOM. Example:
				// quantity 2.5 with factor 2 becomes 5. Without a factor the quantity is copied
				// unchanged.
				decimal dConversionFactor = 0.00M;
				if(TxUOM.HasConversionFactor(strBillingUOM,strRateUOM,out dConversionFactor))
					drv[DGColNameBillingQty] = dConversionFactor * dBillingQty;
				else
					drv[DGColNameBillingQty] = 1.00M * dBillingQty;
				// The total is computed once here, and the weight cap check recomputes it after
				// any change to the quantity.
				_BillingQtyRelatedUpdate(iCust,iSite,iServ,drv);

				_ProcessWeightCapCheck(iCust, iSite, iServ, drv);
			}
		}
		/// <summary>
		/// Applies the customer weight cap returned for this row. Under MinimumLift, which the
		/// message calls a Maximum, a billing quantity above the cap is reduced to the excess when
		/// the cap comes from the company billing rate or the billing UOM; at or below the cap it
		/// becomes 0. Under MinimumMass, a quantity below the cap is raised to it. Both cases are
		/// skipped while the note box has focus. The billing quantity is always written back and
		/// the total recomputed.
		/// </summary>
		private void _ProcessWeightCapCheck(int iCust, int iSite, int iServ, System.Data.DataRowView drv)
		{
			string strMaterial = drv[DGColNameDispMaterial].ToString();
			string strDispUOM = drv[DGColNameDispUOM].ToString();
			string strBillingUOM = drv[DGColNameBillingUOM].ToString();

			decimal dBillingQty = drv[DGColNameBillingQty] == System.DBNull.Value ? 0.00M : (decimal)drv[DGColNameBillingQty];
            decimal dDispQty = drv[DGColNameDispQty] == System.DBNull.Value ? 0.00M : (decimal)drv[DGColNameDispQty];

			txtNote2.Text = "";

			string strMessage = "";
            var consCapType = TxFacility.WeightCapConstraintType.None;
            decimal capCount;
            var consCapFrom = TxFacility.WeightCapConstraintFrom.None;
            int currentRoute = 0;
            decimal currentCall = -1.00M;
            // Route and call are sent only when both call boxes select the same entry past index
            // 0. Otherwise the route is 0 and the call is -1. A failed parse sets the value to 0,
            // not -1.
            if (cmbCall1.SelectedIndex == cmbCall2.SelectedIndex && cmbCall1.SelectedIndex > 0)
            {
                _ = int.TryParse(cmbRoute.SelectedValue.ToString(), out currentRoute);
                _ = decimal.TryParse(cmbCall1.Items[cmbCall1.SelectedIndex].ToString(), out currentCall);
            }
            object givenCapName = null;
            // The lookup fills the constraint type, its source, the lift count and the cap name
            // through ref and out arguments. These choose the branch and wording below.
            decimal dWeightCap = txFacility.GetCustomerWeightCap(iCust, iSite, iServ, strMaterial, strBillingUOM, dtTicketDate_ne.Value, currentRoute, currentCall, ref consCapType, ref consCapFrom, out capCount, ref givenCapName);
            var compBillingUOM = "";
            decimal compRate = 0.0M;
            if (consCapType == TxFacility.WeightCapConstraintType.MinimumLift)
            {
                if (!txtNote2.Focused)
                { 
                    // With a company billing rate source, the company rate and its UOM are fetched
                    // here and stored on the row only if the quantity exceeds the cap.
                    if (consCapFrom == TxFacility.WeightCapConstraintFrom.CompanyBillingRate)
					{
                        compRate = txFacility.CompanyBillingRate(strMaterial, iCust, iSite, iServ, ref compBillingUOM);
                        strMessage = $"The service type {givenCapName} has a Maximum weight cap of {dWeightCap.ToString("0.00")} " +
                            $"{compBillingUOM}{(capCount > 1 ? $" for the total of {capCount:0.0} lifts" : "")}. The billing quantity and amount will be adjusted.";
                    }
                    else
                    {
                        strMessage = $"This service has a Maximum weight cap of {dWeightCap.ToString("0.00")} {strBillingUOM}" +
                        $"{(capCount > 1 ? $" for the total of {capCount:0.0} lifts" : "")}. The billing quantity and amount will be adjusted.";
                    }
					// The comparison is strict. Example: cap 3 and quantity 5 bill 2 and note
					// "Disposal Over 3.00"; quantity 3 or 2 bills 0.
					if (dBillingQty - dWeightCap > 0.00M)
					{
						TxMessageDialog.Show(strMessage, "Disposal Ticket Entry", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // For any cap source other than these two, the message and note still
                        // appear but the quantity is left unchanged.
                        if (consCapFrom == TxFacility.WeightCapConstraintFrom.CompanyBillingRate)
                        {
                            drv[DGColNameBillingRate] = compRate;
                            drv[DGColNameBillingUOMofRate] = compBillingUOM;
                            dBillingQty -= dWeightCap;
                        }
                        else if (consCapFrom == TxFacility.WeightCapConstraintFrom.BillingUOM)
						{
                            dBillingQty -= dWeightCap;
                        }

                        drv[DGColNameNote2] = "Disposal Over " + dWeightCap.ToString("0.00") + " " + strBillingUOM;
                        txtNote2.Text = "Disposal Over " + dWeightCap.ToString("0.00") + " " + strBillingUOM;
					}
					else
					{
						dBillingQty = 0M;
					}
				}
			}
			else if (consCapType == TxFacility.WeightCapConstraintType.MinimumMass && dDispQty != 0.00M && !txtNote2.Focused)
			{
                if (consCapFrom == TxFacility.WeightCapConstraintFrom.CompanyBillingRate)
                {
                    compRate = txFacility.CompanyBillingRate(strMaterial, iCust, iSite, iServ, ref compBillingUOM);
                    TxUOM txConvert = new TxUOM(strDispUOM);
                    _ = txConvert.GetConversionFactor(strBillingUOM);
                    strMessage = $"The service type {givenCapName} has a Minimum weight cap of {dWeightCap.ToString("0.00")} " +
                        $"{compBillingUOM}{(capCount > 1 ? $" for the total of {capCount:0.0} lifts" : "")}. The billing quantity and amount will be adjusted.";
                }
                else
                {
                    TxUOM txConvert = new TxUOM(strDispUOM);
                    _ = txConvert.GetConversionFactor(strBillingUOM, true);
                    strMessage = $"This service has a Minimum weight cap of {dWeightCap.ToString("0.00")} {strBillingUOM}" +
                    $"{(capCount > 1 ? $" for the total of {capCount:0.0} lifts" : "")}. The billing quantity and amount will be adjusted.";
                }

                // Example: cap 4 and quantity 2.5 raise the billing quantity to 4. With a company
                // billing rate source, the row also takes the company rate and its UOM. For other
                // sources nothing changes.
                if ((consCapFrom == TxFacility.WeightCapConstraintFrom.CompanyBillingRate && dWeightCap > dBillingQty)
                    || (consCapFrom == TxFacility.WeightCapConstraintFrom.BillingUOM && dBillingQty < dWeightCap))
				{
					TxMessageDialog.Show(strMessage, "Disposal Ticket Entry", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dBillingQty = dWeightCap;
                    if (consCapFrom == TxFacility.WeightCapConstraintFrom.CompanyBillingRate)
                    {
                        drv[DGColNameBillingUOMofRate] = compBillingUOM;
                        drv[DGColNameBillingRate] = compRate;
                        dBillingQty = dWeightCap;
                    }

                    drv[DGColNameNote2] = "Disposal Minimum = " + dWeightCap.ToString("0.00") + " " + strBillingUOM;
					txtNote2.Text = "Disposal Minimum = " + dWeightCap.ToString("0.00") + " " + strBillingUOM;
				}
			}
			// Written back even when no cap applied, so the total below always reflects the final
			// quantity.
			drv[DGColNameBillingQty] = dBillingQty;
			_BillingQtyRelatedUpdate(iCust, iSite, iServ, drv);
		}
		/// <summary>
		/// With no billing quantity, the total and the rate are both cleared instead of computed.
		/// </summary>
		private void _BillingQtyRelatedUpdate(int iCust, int iSite, int iServ, System.Data.DataRowView drv)
		{
			if (drv[DGColNameBillingQty] != System.DBNull.Value)
				_CalculateBillingTotal(drv);
			else
			{
				drv[DGColNameBillingTotal] = System.DBNull.Value;
				drv[DGColNameBillingRate] = System.DBNull.Value;
			}
		}
		/// <summary>
		/// Runs when the billing UOM changes. It copies the new UOM into the rate-UOM column,
		/// rescales the quantity from the UOM in the old column by the conversion factor,
		/// recomputes the total and then looks up a rate for the new UOM. Example: factor 2000
		/// turns 1.5 into 3000. Without a factor, the quantity keeps its number. A null quantity
		/// skips everything.
		/// </summary>
		private void _BillingUOMRelatedUpdate(int iCust, int iSite, int iServ, System.Data.DataRowView drv)
		{

			if (drv[DGColNameBillingQty] != System.DBNull.Value)
			{
				string strMaterial = drv[DGColNameDispMaterial].ToString();
				decimal dBillingQty = (drv[DGColNameBillingQty] == null ||
										  drv[DGColNameBillingQty] == System.DBNull.Value ||
										  drv[DGColNameBillingQty].ToString().Trim() == "") ? 0.00M : (decimal)drv[DGColNameBillingQty];
				string strBillingUOM = drv[DGColNameBillingUOM].ToString();
				drv[DGColNameBillingUOMofRate] = drv[DGColNameBillingUOM];

				string strOldBillingUOM = drv[DGColNameOldBillingUOM].ToString();
				decimal dBillingRate = (drv[DGColNameBillingRate] == null ||
											drv[DGColNameBillingRate] == System.DBNull.Value ||
											drv[DGColNameBillingRate].ToString().Trim() == "") ? 0.00M : (decimal)drv[DGColNameBillingRate];
				string strRateUOM = drv[DGColNameBillingUOMofRate].ToString();

				decimal dConversionFactor = 0M;;
				if(TxUOM.HasConversionFactor(strOldBillingUOM,strBillingUOM,out dConversionFactor))
					dBillingQty = dConversionFactor * dBillingQty;
				else
					dBillingQty = 1.00M * dBillingQty;
				drv[DGColNameBillingQty] = dBillingQty;

				_BillingQtyRelatedUpdate(iCust,iSite,iServ,drv);

				_BillingUOMofRateRelatedUpdate(iCust,iSite,iServ,drv);
			}
		}
		private void _BillingRateRelatedUpdate(int iCust, int iSite, int iServ, System.Data.DataRowView drv)
		{
			// A typed rate replaces the looked-up one, so the facility and CM09 links set by
			// lookups are cleared.
			_CalculateBillingTotal(drv);
			drv["LM02_CM09ID"] = System.DBNull.Value;
			drv["LM02_LM05ID"] = System.DBNull.Value;
		}
		/// <summary>
		/// Runs when the billing rate-of-UOM changes. A UOM that cannot be converted to is reverted
		/// from the old column with a warning. Otherwise the rate is looked up for the new UOM. If
		/// none is found, the rate becomes 0, both links are cleared, and editability and RATETYPE
		/// are left as they were. A found rate applies the same "(V)" lock and link rules as
		/// initialization. The total is then recomputed.
		/// </summary>
		private void _BillingUOMofRateRelatedUpdate(int iCust, int iSite, int iServ, System.Data.DataRowView drv)
		{
			if (drv[DGColNameBillingQty] != System.DBNull.Value)
			{
				string strMaterial = drv[DGColNameDispMaterial].ToString();
				decimal dBillingQty = (drv[DGColNameBillingQty].ToString() == "") ? 0.00M : (decimal)drv[DGColNameBillingQty];
				string strBillingUOM = drv[DGColNameBillingUOM].ToString();
				string strRateUOM = drv[DGColNameBillingUOMofRate].ToString();
				string strRateProcessing = "No Rate";

				if(!TxUOM.HasConversionFactor(strBillingUOM,strRateUOM))
				{
					TxMessageDialog.Show("There's no conversion factor or cannot convert from '" + strBillingUOM + "' to '" + strRateUOM + "'.","Cannot Convert UOM Type",MessageBoxButtons.OK,MessageBoxIcon.Warning);
					drv[DGColNameBillingUOMofRate] = drv[DGColNameOldBillingUOMofRate];
					return;
				}

				decimal dBillingRate = txFacility.BillingRate(iCust,iSite,iServ,strMaterial,strRateUOM,dtTicketDate_ne.Value, ref strRateProcessing);
				if (strRateProcessing == "No Rate")
				{
					TxMessageDialog.Show("There are no default billing rates for the selected customer, material and UOM type '" + strRateUOM + "'.","No Billing Rate",MessageBoxButtons.OK,MessageBoxIcon.Information);
					dBillingRate = 0.00M;
					drv["LM02_CM09ID"] = System.DBNull.Value;
					drv["LM02_LM05ID"] = System.DBNull.Value;
				}
				drv[DGColNameBillingRate] = dBillingRate;

				if (strRateProcessing != "No Rate")
				{
					bool bRateDisabled;
					bRateDisabled = strRateProcessing.Substring(strRateProcessing.Length-3,3) == "(V)";
					colBillingRate.ReadOnly = bRateDisabled;
					colBillingRate.MakeCellsUnEditable = bRateDisabled;
					colTotalBilling.ReadOnly = bRateDisabled;
					colTotalBilling.MakeCellsUnEditable = bRateDisabled;
					colBillingUOM.ReadOnly = bRateDisabled;
					colBillingUOM.MakeCellsUnEditable = bRateDisabled;
					if (strRateProcessing.StartsWith("FACILITY"))
					{
						drv["LM02_LM05ID"] = txFacility.LM05Id;
						drv["LM02_CM09ID"] = System.DBNull.Value;
					}
					else if (strRateProcessing.Equals("COMPANY", StringComparison.OrdinalIgnoreCase))
					{
						drv["LM02_CM09ID"] = System.DBNull.Value;
						drv["LM02_LM05ID"] = System.DBNull.Value;
					}
					else
					{
						drv["LM02_CM09ID"] = txFacility.CM09Id;
						drv["LM02_LM05ID"] = System.DBNull.Value;
					}


					drv["RATETYPE"] = (bRateDisabled) ? "V" : "F";
				}

				_BillingQtyRelatedUpdate(iCust,iSite,iServ,drv);
			}
		}
		/// <summary>
		/// Billing total is the quantity rounded to two places away from zero, converted into the
		/// rate UOM and multiplied by the rate. Example: 2.345 rounds to 2.35; with matching UOMs
		/// and rate 10 the total is 23.5. A null, DBNull or blank quantity or rate counts as 0, and
		/// no factor gives a total of 0. Only the quantity is rounded, not the product.
		/// </summary>
		private void _CalculateBillingTotal(System.Data.DataRowView drv)
		{
			decimal dBillingQty = (drv[DGColNameBillingQty] == null ||
									  drv[DGColNameBillingQty] == System.DBNull.Value ||
									  drv[DGColNameBillingQty].ToString().Trim() == "") ? 0.00M : (decimal)drv[DGColNameBillingQty];
			string strBillingUOM = drv[DGColNameBillingUOM].ToString();
			decimal dBillingRate = (drv[DGColNameBillingRate] == null ||
										drv[DGColNameBillingRate] == System.DBNull.Value ||
										drv[DGColNameBillingRate].ToString().Trim() == "") ? 0.00M : (decimal)drv[DGColNameBillingRate];
			string strRateUOM = drv[DGColNameBillingUOMofRate].ToString();

			decimal dBillingTotal = 0.00M;
			if(strBillingUOM == strRateUOM)
				dBillingTotal = Math.Round(dBillingQty, 2, MidpointRounding.AwayFromZero);
			else
			{
				decimal dConversionFactor = 0.00M;
				if(TxUOM.HasConversionFactor(strBillingUOM,strRateUOM,out dConversionFactor))
					dBillingTotal = dConversionFactor * Math.Round(dBillingQty, 2, MidpointRounding.AwayFromZero);
				else
					dBillingTotal = 0.00M;
			}
			drv[DGColNameBillingTotal] = dBillingTotal * dBillingRate;
		}

		#region code *not* generated by the Windows Forms Designer ----------------------------------------------

		/// <summary>
		/// Reports whether any grid row differs from its original version, ignoring columns whose
		/// names contain "Old". Equal values pass. Unequal values are compared again as text.
		/// </summary>
		private bool HasChanges()
		{
			bool bHasChanges = false;
			
			// need to end the current edit because the values in the row being edited aren't comparable (it's always "requiring edit").
			this.BindingContext[((System.Data.DataView)this.dgMaterials.DataSource).Table].EndCurrentEdit(); 

			foreach(System.Data.DataRow dr in ((System.Data.DataView)this.dgMaterials.DataSource).Table.Rows)
			{
				for(int i=0; i<((System.Data.DataView)this.dgMaterials.DataSource).Table.Columns.Count; i++)
				{
					// Any column name containing "Old" is skipped, so other columns with that text
					// in their names are never checked either.
					if(!((System.Data.DataView)this.dgMaterials.DataSource).Table.Columns[i].ColumnName.Contains("Old")) //Columns with Old are from Old and don't need to be checked for changes, also cannot be compared because OldBillingRate is a masked text box column.
					{
						// Added rows have no Original version and deleted rows have no Current
						// version. Indexing those versions throws, and the catch below counts the
						// row as changed.
						if(dr.HasVersion(System.Data.DataRowVersion.Original) &&
                           dr.HasVersion(System.Data.DataRowVersion.Current) &&
                           dr[i, System.Data.DataRowVersion.Original].Equals(dr[i, System.Data.DataRowVersion.Current]))
						{
							// this is fine
						}
						else
						{
                            // need to verify several items
                            try
                            {
                                // Values that fail Equals but print the same, such as the same
                                // number held in different types, count as unchanged.
                                if(dr[i, System.Data.DataRowVersion.Original].ToString() != dr[i, System.Data.DataRowVersion.Current].ToString())
								{
									bHasChanges = true;
									// The break leaves only the column loop. Later rows are still
									// scanned, but the result stays true.
									break;
								}
							}
							catch
							{
								bHasChanges = true;
							}
						}
					}
				}
			}
			return bHasChanges;
		}
		#endregion

		/// <summary>
		/// Before closing, it ends the edit of any pending new grid row. If anything changed, it
		/// asks Save, Close or Cancel. Save closes only when VerifyEntry passes: it saves, clears
		/// the ticket number, releases the record lock and disposes. A failed verification cancels
		/// the close. Cancel keeps the form open. Close discards the edits.
		/// </summary>
		private void dlgAddModifyDisposalTicket_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			int iCountCurrentRows = ((System.Data.DataView)this.dgMaterials.DataSource).Table.Rows.Count;
			int iCountRowViewRows = ((System.Data.DataView)this.dgMaterials.DataSource).Count;
			
			// The counts are taken before EndEdit, so a pending new row still makes them differ
			// and triggers the prompt below.
			if(iCountCurrentRows != iCountRowViewRows && iCountRowViewRows > 0) //if there's an extra row in the RowView, we need to end its edit before closing.
			{
				System.Data.DataRowView drv = ((System.Data.DataView)this.dgMaterials.DataSource)[((System.Data.DataView)this.dgMaterials.DataSource).Count-1];
				drv.EndEdit();
			}

			// The bHasChanges flag covers edits that the row version check misses, such as the
			// note box edits flagged in txtNote2_Leave.
			if(this.HasChanges() || bHasChanges || iCountCurrentRows != iCountRowViewRows)
			{
				DialogResult saveChanges = TxMessageDialog.SaveOnCloseMessage();
				switch (saveChanges)
				{
					case DialogResult.Yes: // Save & Close
						if(this.VerifyEntry())
						{
							this.SaveChanges(true);
							this.txtTicketNum_ne.Text = "";
							if (txRecLock != null)
								txRecLock.ReleaseLock();
							this.Dispose(true);
							this.Close();
						}
						else
							e.Cancel = true;
						break;
					case DialogResult.No: // Close
						break;
					case DialogResult.Cancel: // Back to form
						e.Cancel = true;
						break;
				}
			}
		}
		/// <summary>
		/// When the note box loses focus, it flags a typed change and moves the current row's note
		/// into the old-note column before storing the box text. The copy to the row happens even
		/// when the text was not modified.
		/// </summary>
		private void txtNote2_Leave(object sender, System.EventArgs e)
		{
			if(((TextBox)sender).Modified)
				bHasChanges = true;
			if(dgMaterials.CurrentRowIndex > -1)
			{
				System.Data.DataRowView drv = ((System.Data.DataView)this.dgMaterials.DataSource)[dgMaterials.CurrentRowIndex];
				drv[DGColNameOldNote2] = drv[DGColNameNote2];
				drv[DGColNameNote2] = txtNote2.Text;
			}
		}

        /// <summary>
        /// Emailing needs the user's system-wide email permission and a non-empty address. The
        /// message names the missing address first when both checks fail.
        /// </summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            if (!new TxUser(strUserId).EmailSystemWide || !(new TxUser(strUserId).Email != ""))
            {
                TxMessageDialog.Show(new TxUser(strUserId).Email == "" ? "The User must have an Email address." : "User does not have access to email!", this.Text);
                return;
            }

            // Unsaved edits must be saved first. Yes saves only after VerifyEntry passes. No, or a
            // closed prompt, stops the email.
            if (HasChanges())
            {
                var question = "The ticket must be saved prior to emailing.\n Would you like to save and continue?";
                var result = TxMessageDialog.Show(question, "Save Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        if(!VerifyEntry())
                        {
                            return;
                        }

                        SaveChanges(false);
                        break;
                    case DialogResult.No:
                    default:
                        return;
                }
            }
            
            // The button state is checked again after the save.
            if (!btnEmail.Enabled)
            {
                return;
            }

            // Only the first ticket row is used. It must have a nonzero customer and equal SEQ1
            // and SEQ2 values, compared as text.
            if (DisposalTickets.Count > 0)
            {
                var row = DisposalTickets[0];
                if (!string.IsNullOrEmpty(row["LM02_CUST"].ToString()))
                {
                    if ((int)row["LM02_CUST"] != 0)
					{
						if (row["LM02_SEQ1"].ToString() == row["LM02_SEQ2"].ToString())
						{
							if (((DataView)dgMaterials.DataSource).Cast<DataRowView>().Select(materialRow => !string.IsNullOrEmpty(materialRow["BillingQty"].ToString())).Any())
							{

								var cust = (int)row["LM02_CUST"];
								// Empty site or service values become 0 for the dialog and the
								// log.
								var site = string.IsNullOrEmpty(row["LM02_SITE"].ToString()) ? 0 : (int)row["LM02_SITE"];
								var serv = string.IsNullOrEmpty(row["LM02_SERV"].ToString()) ? 0 : (int)row["LM02_SERV"];
								MessageTransform mesTransform = new MessageTransform
								{
									Customer = cust,
									Site = site,
									Service = serv,
									DisposalTicketFacility = cmbFacility_ne.SelectedValue.ToString(),
									DisposalTicketNumber = strTicket,

									DisposalTicketFacilityNames = new List<string>() { cmbFacility_ne.Text },
									DisposalTicketNumbers = new List<string>() { strTicket }
								};
								var createPDF = false;
								var zipAttachments = false;
								var attachmentsPath = new List<string>();
								// Single quotes are doubled so the ticket and facility values sit
								// inside the SQL string literals below. A null ticket becomes an
								// empty string.
								var ticketFilter = (strTicket ?? "").Replace("'", "''");
								var facilityFilter = cmbFacility_ne.SelectedValue.ToString().Replace("'", "''");
								// fileName keeps the text after the last backslash of IM03_NAME,
								// found by reversing the string. For example, "C:\a\b.pdf" gives
								// "b.pdf". A name without a backslash is kept whole.
								var dataViewsQuery = $@"SELECT
                                CASE WHEN CHARINDEX('\',REVERSE(IM03_NAME),0) > 0 THEN REVERSE(LEFT(REVERSE(IM03_NAME), CHARINDEX('\',REVERSE(IM03_NAME),0)-1)) ELSE IM03_NAME END AS [fileName],
                                IM03_NAME AS [localCopy],
                                IM03_FILE AS [file]
                            FROM
                                im03
                            WHERE 
	                            IM03_NUMB = '{ticketFilter}' and IM03_FAC = '{facilityFilter}'";
								var dataViews = _m_dbCompany.GetDataView(dataViewsQuery, "IM03");
								// The dialog shows the stored file names joined by "; ". Only a
								// Yes result continues to sending.
								using (var emailForm = new dlgSendEmail(cust, site, $"Disposal Ticket #{strTicket}", "", string.Join("; ", dataViews.Cast<DataRowView>().Select(file => file["fileName"].ToString())), DocumentType.DisposalTicket, mesTransform))
								{
									emailForm.LaunchForm = this;
									emailForm.FormBorderStyle = FormBorderStyle.Sizable;
									if (emailForm.ShowDialog() == DialogResult.Yes)
									{
										// Both flags stay false unless the dialog chose the
										// notification settings, so by default files are attached
										// one by one.
										if (emailForm.UseNotificationSettings)
										{
											var settings = new TxProgramSetup();
											settings.LoadSettings(TxProgramSetup.Parameter.EmailCreateDisposalTicketPDF, TxProgramSetup.Parameter.EmailZipDisposalTicketAttachment);
											createPDF = settings.GetBoolParameter(TxProgramSetup.Parameter.EmailCreateDisposalTicketPDF);
											zipAttachments = settings.GetBoolParameter(TxProgramSetup.Parameter.EmailZipDisposalTicketAttachment);
										}

										var attachments = new ArrayList();

										var attachemntDirectory = "";
										// Files are staged only when no PDF is to be created and
										// stored rows exist. An existing folder for the ticket is
										// deleted and recreated, so files from an earlier send are
										// not attached again.
										if (!createPDF && dataViews.Count > 0)
										{
											var root = strTempFolder;
											attachemntDirectory = Path.Combine(root, $"TICKET{strTicket}_attachments") + Path.DirectorySeparatorChar;
											if (!Directory.Exists(attachemntDirectory))
											{
												Directory.CreateDirectory(attachemntDirectory);
											}
											else
											{
												Directory.Delete(attachemntDirectory, true);
												Directory.CreateDirectory(attachemntDirectory);
											}
											foreach (DataRow file in dataViews.Table.Rows)
											{
												// Stored bytes take precedence over the local path
												// copy. Rows with neither are skipped.
												if (file["file"] != DBNull.Value)
												{
													var bytes = (byte[])file["file"];
													var fileAttached = Path.Combine(attachemntDirectory, file["fileName"].ToString()).UniqueFileName();
													File.WriteAllBytes(fileAttached, bytes);
													attachmentsPath.Add(fileAttached);
												}
												else if (File.Exists(file["localCopy"].ToString()))
												{
													var fileAttached = Path.Combine(attachemntDirectory, file["fileName"].ToString()).UniqueFileName();
													File.Copy(file["localCopy"].ToString(), fileAttached);
													attachmentsPath.Add(fileAttached);
												}
											}
											if (attachmentsPath.Any())
											{
												// An existing zip is deleted first because
												// ZipFile.CreateFromDirectory throws when the
												// destination exists. The zip holds every file in
												// the staging folder.
												if (zipAttachments)
												{
													var zipPath = Path.Combine(root, $"TICKET{strTicket}_attachments.zip");
													if (File.Exists(zipPath))
													{
														File.Delete(zipPath);
													}
													ZipFile.CreateFromDirectory(attachemntDirectory, zipPath);
													attachments.Add(Path.Combine(root, zipPath));
												}
												else
												{
													var files = Directory.GetFiles(attachemntDirectory);
													attachments.AddRange(files);
												}
											}
											try
											{
												// After zipping, the staging folder is no longer
												// needed, and failures to remove it are ignored.
												if (zipAttachments && Directory.Exists(attachemntDirectory))
												{
													Directory.Delete(attachemntDirectory, true);
												}
											}
											catch (Exception) { }
										}

										var mail = new TxMailMessage();
										// The attachment list may be empty, for example when
										// creating a PDF was chosen or no stored file could be
										// staged.
										var sent = mail.SendMailMessage(emailForm.To, emailForm.CC, emailForm.Subject, emailForm.Message, attachments, "", DocumentType.DisposalTicket);

										try
										{
											// The staging folder is removed whether or not the
											// send succeeded, and errors are swallowed.
											if (!string.IsNullOrWhiteSpace(attachemntDirectory) && Directory.Exists(attachemntDirectory))
											{
												Directory.Delete(attachemntDirectory, true);
											}
										}
										catch (Exception) { }

										// The log records success or failure, the recipients and
										// the user. A site of 0 is passed as -1.
										var logMessage = $"Cust:{cust} Site:{site} Disposal Ticket#: {strTicket} {(sent ? "has been sent to" : "failed to send to")} {emailForm.To} by {strUserId}.";
										WriteEventLog(LogTypes.Email, logMessage, cust, site == 0 ? -1 : site);
										TxMessageDialog.Show($"Email {(sent ? "has been sent to" : "failed to send to")} {emailForm.To}.", this.Text);
									}
								}
							}
						}
                    }
                }
            }

        }
    }
}
