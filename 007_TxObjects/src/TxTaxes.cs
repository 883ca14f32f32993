/*
 * Works out the taxes owed on a charge line and stores each one as a TxTaxCharge. Each
 * TxAppliedTaxes constructor walks the taxes applicable to an activity, material or miscellaneous
 * transaction type. It keeps only those whose Code also appears in the jurisdiction's list, and
 * some overloads also require the tax to be carried by an origin. In most overloads type "P" taxes
 * a percentage of the money amount, and type "F" charges a flat sum per unit after a TxUOM
 * conversion. Results are rounded, added to TaxList and summed into TotalAfterTaxes, while several
 * overloads also record per-origin detail entries in TaxDetailList.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using MelveZo;
using MelveZo.MessageDialogs;

namespace TxObjects
{
    #region Public Classes
    /// <summary>
    /// Filled only by its constructors; the lists and the total have no setters.
    /// </summary>
    public class TxAppliedTaxes
    {
        private ArrayList _taxList;
        private ArrayList _taxDetailList;
        /// <summary>
        /// Sum of the rounded tax amounts in _taxList only, not the amount plus tax.
        /// </summary>
        private decimal _totalAfterTaxes;

        #region Public Variables

        public ArrayList TaxList
        {
            get { return this._taxList; }
        }

        /// <summary>
        /// Null after the default and activity constructors, which never create this list.
        /// </summary>
        public ArrayList TaxDetailList
        {
            get { return this._taxDetailList; }
        }

        public decimal TotalAfterTaxes
        {
            get { return this._totalAfterTaxes; }
        }

        #endregion

        #region Constructors

        public TxAppliedTaxes()
        {
            this._taxList = new ArrayList();
            this._totalAfterTaxes = 0;
        }

        /// <summary>
        /// Activity version: the calculation type comes from the jurisdiction's tax entry, and that
        /// same type is stored on the charge.
        /// </summary>
        public TxAppliedTaxes(TxActivityType activity, TxTaxJurisdiction taxJurisdiction, decimal amount, decimal quantity, decimal adjQuantity, decimal serviceSize, string uom)
        {
            this._taxList = new ArrayList();
            this._totalAfterTaxes = 0;

            decimal totalTax, taxableAmount, taxableRate, conversion;
            foreach(TxTaxType activityTax in activity.ApplicableTaxes)
            {
                foreach(TxTaxType jurisdictionTax in taxJurisdiction.ApplicableTaxes)
                {
                    if(activityTax.Code == jurisdictionTax.Code)
                    {
                        totalTax = 0;
                        taxableAmount = 0;
                        taxableRate = 0;

                        // An unrecognised type leaves totalTax at zero, yet a zero charge is still
                        // added below.
                        switch(jurisdictionTax.Type)
                        {
                            case "P":
                                // Example: Rate 7.5 and amount 200 give taxableRate 0.075 and tax
                                // 15.
                                taxableRate = activityTax.Rate / 100.00M;
                                taxableAmount = amount;
                                totalTax += (activityTax.Rate / 100.00M) * amount;
                                break;

                            case "F":
                                TxUOM activityUOM = new TxUOM(uom);
                                // A factor of zero or less counts as no usable conversion; the tax
                                // stays zero but a zero charge is still recorded.
                                conversion = activityUOM.GetConversionFactor(activityTax.UOM, false);
                                if(conversion > 0)
                                {
                                    taxableRate = activityTax.Flat;
                                    // Example: adjQuantity 10, serviceSize 2, conversion 1 and
                                    // Flat 0.5 give taxableAmount 20 and tax 10, with the taxable
                                    // amount already in the tax's unit.
                                    taxableAmount = adjQuantity * serviceSize * conversion;
                                    totalTax += taxableAmount * activityTax.Flat;
                                }
                                break;
                        }

                        // Activity taxes are always kept to 4 decimals, whatever the alviNor
                        // setting.
                        totalTax = Decimal.Round(totalTax, 4, MidpointRounding.AwayFromZero);

                        this._taxList.Add(new TxTaxCharge(activityTax.Code, totalTax, activityTax.Daily, taxableRate, taxableAmount, jurisdictionTax.Type));
                        this._totalAfterTaxes += totalTax;
                        // Stops at the first jurisdiction entry with this code, so a duplicated
                        // code there does not charge twice.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Matches taxes as the activity version does, but the type comes from the material's tax
        /// and rounding follows User.alviNor.
        /// </summary>
        public TxAppliedTaxes(TxMaterial material, TxTaxJurisdiction taxJurisdiction, decimal amount, decimal quantity, decimal adjQuantity, string uom)
        {
            this._taxList = new ArrayList();
            this._taxDetailList = new ArrayList();
            this._totalAfterTaxes = 0;

            decimal totalTax, taxableAmount, taxableRate, conversion;
            foreach(TxTaxType materialTax in material.ApplicableTaxes)
            {
                foreach(TxTaxType jurisdictionTax in taxJurisdiction.ApplicableTaxes)
                {
                    if(materialTax.Code == jurisdictionTax.Code)
                    {
                        totalTax = 0;
                        taxableAmount = 0;
                        taxableRate = 0;

                        switch(materialTax.Type)
                        {
                            case "P":
                                taxableRate = materialTax.Rate / 100;
                                taxableAmount = amount;
                                totalTax += (materialTax.Rate / 100) * amount;
                                break;

                            case "F":
                                TxUOM activityUOM = new TxUOM(uom);
                                conversion = activityUOM.GetConversionFactor(materialTax.UOM, false);
                                if(conversion > 0)
                                {
                                    taxableRate = materialTax.Flat;
                                    // There is no service size factor here, so adjQuantity 10 with
                                    // conversion 0.5 gives taxableAmount 5.
                                    taxableAmount = adjQuantity * conversion;
                                    totalTax += taxableAmount * materialTax.Flat;
                                }
                                break;
                        }

                        // When alviNor is 1, amounts keep 4 decimals. Otherwise they are rounded
                        // to cents. Both modes round halves away from zero, so 0.125 becomes 0.13.
                        if(MelveZo.User.alviNor == 1)
                        {
                            totalTax = Decimal.Round(totalTax, 4, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            totalTax = Decimal.Round(totalTax, 2, MidpointRounding.AwayFromZero);
                        }

                        this._taxList.Add(new TxTaxCharge(materialTax.Code, totalTax, materialTax.Daily, taxableRate, taxableAmount, materialTax.Type));
                        this._totalAfterTaxes += totalTax;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// For flat taxes this version records the unconverted quantity as the taxable amount and
        /// applies the conversion only to the tax.
        /// </summary>
        public TxAppliedTaxes(TxMaterial material, TxTaxJurisdiction taxJurisdiction, decimal amount, decimal quantity, string uom)
        {
            this._taxList = new ArrayList();
            this._taxDetailList = new ArrayList();
            this._totalAfterTaxes = 0.00M;

            decimal totalTax = 0.00M;
            decimal taxableAmount = 0.00M;
            decimal taxableRate = 0.00M;
            decimal conversion = 0.00M;

            foreach (TxTaxType materialTax in material.ApplicableTaxes)
            {
                foreach (TxTaxType jurisdictionTax in taxJurisdiction.ApplicableTaxes)
                {
                    if (materialTax.Code == jurisdictionTax.Code)
                    {
                        totalTax = 0.00M;
                        taxableAmount = 0.00M;
                        taxableRate = 0.00M;

                        switch (materialTax.Type)
                        {
                            case "P":
                                taxableRate = materialTax.Rate / 100;
                                taxableAmount = amount;
                                totalTax += (materialTax.Rate / 100) * amount;
                                break;

                            case "F":
                                taxableRate = materialTax.Flat;
                                taxableAmount = quantity;
                                // The factor is used as returned, with no positive check, so a
                                // zero factor yields zero tax.
                                conversion = new TxUOM(uom).GetConversionFactor(materialTax.UOM, false, false);
                                // Example: quantity 100, Flat 0.02 and conversion 0.5 give tax
                                // 1.00, while taxableAmount stays 100.
                                totalTax += quantity * materialTax.Flat * conversion;
                                break;
                        }

                        // Example: 2.34567 becomes 2.3457 when alviNor is 1 and 2.35 otherwise.
                        if (MelveZo.User.alviNor == 1)
                        {
                            totalTax = Decimal.Round(totalTax, 4, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            totalTax = Decimal.Round(totalTax, 2, MidpointRounding.AwayFromZero);
                        }

                        this._taxList.Add(new TxTaxCharge(materialTax.Code, totalTax, materialTax.Daily, taxableRate, taxableAmount, materialTax.Type));
                        this._totalAfterTaxes += totalTax;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Accepts up to three quantities, each with its own TxUOM. A flat tax uses the first of
        /// uom, tuom and duom, tested in that order, whose unit Type equals the Type of the tax's
        /// own unit.
        /// </summary>
        public TxAppliedTaxes(TxMaterial material, TxTaxJurisdiction taxJurisdiction, decimal amount, decimal quantity, TxUOM uom,
            decimal tqty, TxUOM tuom, decimal dqty, TxUOM duom)
        {
            this._taxList = new ArrayList();
            this._taxDetailList = new ArrayList();
            this._totalAfterTaxes = 0.00M;

            decimal totalTax = 0.00M;
            decimal taxableAmount = 0.00M;
            decimal taxableRate = 0.00M;
            decimal conversion = 0.00M;
            TxUOM fUOM;

            foreach (TxTaxType materialTax in material.ApplicableTaxes)
            {
                foreach (TxTaxType jurisdictionTax in taxJurisdiction.ApplicableTaxes)
                {
                    if (materialTax.Code == jurisdictionTax.Code)
                    {
                        totalTax = 0.00M;
                        taxableAmount = 0.00M;
                        taxableRate = 0.00M;
                        conversion = 0.00M;

                        switch (materialTax.Type)
                        {
                            case "P":
                                taxableRate = materialTax.Rate / 100;
                                taxableAmount = amount;
                                totalTax += (materialTax.Rate / 100) * amount;
                                break;

                            case "F":
                                taxableRate = materialTax.Flat;
                                fUOM = new TxUOM(materialTax.UOM);
                                // If no unit matches, the tax and taxable amount stay zero and a
                                // zero charge is still added.
                                if (uom.Type == fUOM.Type)
                                {
                                    conversion = uom.GetConversionFactor(materialTax.UOM, false, false);
                                    taxableAmount = quantity;
                                    totalTax += quantity * materialTax.Flat * conversion;
                                }
                                else if (tuom.Type == fUOM.Type)
                                {
                                    conversion = tuom.GetConversionFactor(materialTax.UOM, false, false);
                                    taxableAmount = tqty;
                                    totalTax += tqty * materialTax.Flat * conversion;
                                }
                                else if (duom.Type == fUOM.Type)
                                {
                                    conversion = duom.GetConversionFactor(materialTax.UOM, false, false);
                                    taxableAmount = dqty;
                                    totalTax += dqty * materialTax.Flat * conversion;
                                }
                                break;
                        }

                        // Written for every matched tax, before rounding. It carries the material
                        // code, no origin, an origin percentage of 100 and taxableRate divided by
                        // 100.
                        this._taxDetailList.Add(new TxTaxCharge(materialTax.Code, material.Code, null, 100, taxableRate / 100, materialTax.Type));

                        if (MelveZo.User.alviNor == 1)
                        {
                            totalTax = Decimal.Round(totalTax, 4, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            totalTax = Decimal.Round(totalTax, 2, MidpointRounding.AwayFromZero);
                        }

                        this._taxList.Add(new TxTaxCharge(materialTax.Code, totalTax, materialTax.Daily, taxableRate, taxableAmount, materialTax.Type));
                        this._totalAfterTaxes += totalTax;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Splits the line across origin rows, each giving an Origin code and a Percent, and taxes
        /// a share only when that origin also carries the tax. Shares from origins without it stay
        /// untaxed. There is no break after a jurisdiction match, so every jurisdiction entry with
        /// the code adds its own charge.
        /// </summary>
        public TxAppliedTaxes(TxMaterial material, TxTaxJurisdiction taxJurisdiction, decimal amount, decimal quantity,
            DataView dvOrigins, string uom)
        {
            this._taxList = new ArrayList();
            this._taxDetailList = new ArrayList();
            this._totalAfterTaxes = 0.00M;

            decimal totalTax = 0.00M;
            decimal taxableAmount = 0.00M;
            decimal conversion = 0.00M;
            string strActiveTax = "";
            decimal decPercent = 0.00M;
            decimal decPerUo = 0.00M;
            TxOrigins origin;

            foreach (TxTaxType materialTax in material.ApplicableTaxes)
            {
                foreach (TxTaxType jurisdictionTax in taxJurisdiction.ApplicableTaxes)
                {
                    if (materialTax.Code == jurisdictionTax.Code)
                    {
                        totalTax = 0;
                        taxableAmount = 0;
                        foreach (DataRowView row in dvOrigins)
                        {
                            origin = new TxOrigins(row["Origin"].ToString());
                            // Percent must be stored as a decimal, because unboxing another
                            // numeric type throws; 60 becomes the fraction 0.6.
                            decPercent = (decimal)row["Percent"] / 100.00M;
                            strActiveTax = origin.Code;
                            decPerUo = 0;
                            foreach (TxTaxType originTax in origin.ApplicableTaxes)
                            {
                                // Only the first origin tax with this code counts; the loop breaks
                                // after it.
                                if (jurisdictionTax.Code == originTax.Code)
                                {
                                    strActiveTax = originTax.Code;
                                    switch (materialTax.Type)
                                    {
                                        case "P":
                                            // Example: amount 1000 and Rate 5, with origin A at 60
                                            // percent carrying the tax and origin B at 40 percent
                                            // not carrying it, give taxableAmount 600 and tax 30.
                                            taxableAmount += amount * decPercent;
                                            decPerUo = materialTax.Rate / 100;
                                            totalTax += (materialTax.Rate / 100.00M) * amount * decPercent;
                                            break;

                                        case "F":
                                            // The origin's share of quantity is added to
                                            // taxableAmount even when the conversion is not
                                            // positive and no tax is added.
                                            taxableAmount += quantity * decPercent;
                                            conversion = new TxUOM(uom).GetConversionFactor(materialTax.UOM, false, false);
                                            if (conversion > 0)
                                            {
                                                totalTax += quantity * materialTax.Flat * decPercent * conversion;
                                            }
                                            decPerUo = materialTax.Flat;
                                            break;
                                    }
                                    // One detail per origin carrying the tax. It holds the share
                                    // as a fraction and decPerUo, which is the rate as a fraction
                                    // for P or the flat amount for F.
                                    this._taxDetailList.Add(new TxTaxCharge(materialTax.Code, material.Code, strActiveTax, decPercent, decPerUo, materialTax.Type));
                                    break;
                                }
                            }
                        }
                        if (MelveZo.User.alviNor == 1)
                        {
                            totalTax = Decimal.Round(totalTax, 4, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            totalTax = Decimal.Round(totalTax, 2, MidpointRounding.AwayFromZero);
                        }

                        // Effective rate taken after rounding; in the example above 30 / 600 gives
                        // 0.05. For flat taxes it is tax per unit. A zero taxable amount gives
                        // zero instead of dividing by zero.
                        decimal avgRate = (taxableAmount != 0) ? (totalTax / taxableAmount) : 0;

                        this._taxList.Add(new TxTaxCharge(materialTax.Code, totalTax, materialTax.Daily, avgRate, taxableAmount, materialTax.Type));
                        this._totalAfterTaxes += totalTax;
                    }
                }
            }
        }

        /// <summary>
        /// Combines per-origin shares with the three-unit selection. The unit is chosen again for
        /// each origin row, and there is no break after a jurisdiction match.
        /// </summary>
        public TxAppliedTaxes(TxMaterial material, TxTaxJurisdiction taxJurisdiction, decimal amount, decimal quantity,
            DataView dvOrigins, TxUOM uom, decimal tqty, TxUOM tuom, decimal dqty, TxUOM duom)
        {
            this._taxList = new ArrayList();
            this._taxDetailList = new ArrayList();
            this._totalAfterTaxes = 0.00M;

            decimal totalTax = 0.00M;
            decimal taxableAmount = 0.00M;
            decimal conversion = 0.00M;
            TxUOM fUOM;
            string strActiveTax = "";
            decimal decPercent = 0.00M;
            TxOrigins origin;

            foreach (TxTaxType materialTax in material.ApplicableTaxes)
            {
                foreach (TxTaxType jurisdictionTax in taxJurisdiction.ApplicableTaxes)
                {
                    if (materialTax.Code == jurisdictionTax.Code)
                    {
                        totalTax = 0;
                        taxableAmount = 0;

                        foreach (DataRowView row in dvOrigins)
                        {
                            origin = new TxOrigins(row["Origin"].ToString());
                            decPercent = (decimal)row["Percent"] / 100.00M;

                            foreach (TxTaxType originTax in origin.ApplicableTaxes)
                            {
                                if (jurisdictionTax.Code == originTax.Code)
                                {
                                    strActiveTax = originTax.Code;
                                    // Reset for each origin so an unmatched unit contributes zero
                                    // rather than the previous origin's factor.
                                    conversion = 0.00M;
                                    switch (materialTax.Type)
                                    {
                                        case "P":
                                            taxableAmount += amount * decPercent;
                                            totalTax += (materialTax.Rate / 100.00M) * amount * decPercent;
                                            break;

                                        case "F":
                                            fUOM = new TxUOM(materialTax.UOM);
                                            if (uom.Type == fUOM.Type)
                                            {
                                                conversion = uom.GetConversionFactor(materialTax.UOM, false, false);
                                                taxableAmount += quantity * decPercent;
                                                totalTax += quantity * decPercent * materialTax.Flat * conversion;
                                            }
                                            else if (tuom.Type == fUOM.Type)
                                            {
                                                conversion = tuom.GetConversionFactor(materialTax.UOM, false, false);
                                                taxableAmount += tqty * decPercent;
                                                totalTax += tqty * decPercent * materialTax.Flat * conversion;
                                            }
                                            else if (duom.Type == fUOM.Type)
                                            {
                                                conversion = duom.GetConversionFactor(materialTax.UOM, false, false);
                                                taxableAmount += dqty * decPercent;
                                                totalTax += dqty * decPercent * materialTax.Flat * conversion;
                                            }
                                            break;
                                    }
                                    // The detail stores Rate / 100 for both P and F taxes, with
                                    // the row's share as a fraction.
                                    this._taxDetailList.Add(new TxTaxCharge(materialTax.Code, material.Code, strActiveTax, decPercent, materialTax.Rate / 100, materialTax.Type));
                                    break;
                                }
                            }
                        }

                        // Unlike the string-unit overload, this average uses the unrounded tax;
                        // 10.005 over 200 gives 0.050025.
                        decimal avgRate = (taxableAmount != 0) ? (totalTax / taxableAmount) : 0;

                        if (MelveZo.User.alviNor == 1)
                        {
                            totalTax = Decimal.Round(totalTax, 4, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            totalTax = Decimal.Round(totalTax, 2, MidpointRounding.AwayFromZero);
                        }

                        this._taxList.Add(new TxTaxCharge(materialTax.Code, totalTax, materialTax.Daily, avgRate, taxableAmount, materialTax.Type));
                        this._totalAfterTaxes += totalTax;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the whole line to one origin. A charge is produced only if that origin carries
        /// the tax, at most once per jurisdiction match because the origin loop breaks. The
        /// jurisdiction loop has no break.
        /// </summary>
        public TxAppliedTaxes(TxMaterial material, TxTaxJurisdiction taxJurisdiction, decimal amount, decimal quantity,
            TxOrigins origin, string uom)
        {
            this._taxList = new ArrayList();
            this._taxDetailList = new ArrayList();
            this._totalAfterTaxes = 0;

            decimal totalTax = 0.00M;
            decimal taxableAmount = 0.00M;
            decimal taxableRate = 0.00M;
            decimal conversion = 0.00M;

            foreach (TxTaxType materialTax in material.ApplicableTaxes)
            {
                foreach (TxTaxType jurisdictionTax in taxJurisdiction.ApplicableTaxes)
                {
                    if (materialTax.Code == jurisdictionTax.Code)
                    {
                        foreach (TxTaxType originTax in origin.ApplicableTaxes)
                        {
                            if (jurisdictionTax.Code == originTax.Code)
                            {
                                totalTax = 0;
                                taxableAmount = 0;
                                taxableRate = 0;

                                switch (materialTax.Type)
                                {
                                    case "P":
                                        taxableRate = materialTax.Rate / 100;
                                        taxableAmount = amount;
                                        // Assigned rather than accumulated, so each match computes
                                        // the tax from scratch.
                                        totalTax = (materialTax.Rate / 100) * amount;
                                        break;

                                    case "F":
                                        taxableRate = materialTax.Flat;
                                        taxableAmount = quantity;
                                        conversion = new TxUOM(uom).GetConversionFactor(materialTax.UOM, false, false);
                                        // With a factor of zero or less the tax stays zero, while
                                        // taxableAmount still records quantity.
                                        if (conversion > 0)
                                            totalTax = quantity * materialTax.Flat * conversion;
                                        break;
                                }
                                if (MelveZo.User.alviNor == 1)
                                {
                                    totalTax = Decimal.Round(totalTax, 4, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    totalTax = Decimal.Round(totalTax, 2, MidpointRounding.AwayFromZero);
                                }

                                this._taxList.Add(new TxTaxCharge(materialTax.Code, totalTax, materialTax.Daily, taxableRate, taxableAmount, materialTax.Type));
                                // The detail records origin.Code with a share of 1.00, the whole
                                // line, and taxableRate as a fraction for P or the flat amount for
                                // F.
                                this._taxDetailList.Add(new TxTaxCharge(materialTax.Code, material.Code, origin.Code, 1.00M, taxableRate, materialTax.Type));
                                this._totalAfterTaxes += totalTax;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as the single-origin overload, except that a flat tax picks its quantity from uom,
        /// tuom or duom by unit Type. With no match the tax is zero.
        /// </summary>
        public TxAppliedTaxes(TxMaterial material, TxTaxJurisdiction taxJurisdiction, decimal amount, decimal quantity,
            TxOrigins origin, TxUOM uom, decimal tqty, TxUOM tuom, decimal dqty, TxUOM duom)
        {
            this._taxList = new ArrayList();
            this._taxDetailList = new ArrayList();
            this._totalAfterTaxes = 0;

            decimal totalTax = 0.00M;
            decimal taxableAmount = 0.00M;
            decimal taxableRate = 0.00M;
            decimal conversion = 0.00M;
            TxUOM fUOM;

            foreach (TxTaxType materialTax in material.ApplicableTaxes)
            {
                foreach (TxTaxType jurisdictionTax in taxJurisdiction.ApplicableTaxes)
                {
                    if (materialTax.Code == jurisdictionTax.Code)
                    {
                        foreach (TxTaxType originTax in origin.ApplicableTaxes)
                        {
                            if (jurisdictionTax.Code == originTax.Code)
                            {
                                totalTax = 0;
                                taxableAmount = 0;
                                taxableRate = 0;
                                conversion = 0.00M;

                                switch (materialTax.Type)
                                {
                                    case "P":
                                        taxableRate = materialTax.Rate / 100;
                                        taxableAmount = amount;
                                        totalTax = (materialTax.Rate / 100) * amount;
                                        break;

                                    case "F":
                                        taxableRate = materialTax.Flat;
                                        fUOM = new TxUOM(materialTax.UOM);
                                        if (uom.Type == fUOM.Type)
                                        {
                                            conversion = uom.GetConversionFactor(materialTax.UOM, false, false);
                                            taxableAmount = quantity;
                                            totalTax += quantity * materialTax.Flat * conversion;
                                        }
                                        else if (tuom.Type == fUOM.Type)
                                        {
                                            conversion = tuom.GetConversionFactor(materialTax.UOM, false, false);
                                            taxableAmount = tqty;
                                            totalTax += tqty * materialTax.Flat * conversion;
                                        }
                                        else if (duom.Type == fUOM.Type)
                                        {
                                            conversion = duom.GetConversionFactor(materialTax.UOM, false, false);
                                            taxableAmount = dqty;
                                            totalTax += dqty * materialTax.Flat * conversion;
                                        }
                                        break;
                                }
                                if (MelveZo.User.alviNor == 1)
                                {
                                    totalTax = Decimal.Round(totalTax, 4, MidpointRounding.AwayFromZero);
                                }
                                else
                                {
                                    totalTax = Decimal.Round(totalTax, 2, MidpointRounding.AwayFromZero);
                                }

                                this._taxList.Add(new TxTaxCharge(materialTax.Code, totalTax, materialTax.Daily, taxableRate, taxableAmount, materialTax.Type));
                                this._taxDetailList.Add(new TxTaxCharge(materialTax.Code, material.Code, origin.Code, 1.00M, taxableRate, materialTax.Type));
                                this._totalAfterTaxes += totalTax;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Taxes a percentage of amount whatever miscTax.Type holds; the type is only stored on the
        /// charge. TaxDetailList is created but left empty.
        /// </summary>
        public TxAppliedTaxes(TxMiscTransactionType miscTrans, TxTaxJurisdiction taxJurisdiction, decimal amount, decimal quantity)
        {
            this._taxList = new ArrayList();
            this._taxDetailList = new ArrayList();
            this._totalAfterTaxes = 0;

            decimal totalTax, taxableAmount, taxableRate;
            foreach (TxTaxType miscTax in miscTrans.ApplicableTaxes)
            {
                foreach (TxTaxType jurisdictionTax in taxJurisdiction.ApplicableTaxes)
                {
                    if (miscTax.Code == jurisdictionTax.Code)
                    {
                        totalTax = 0;
                        taxableAmount = 0;
                        taxableRate = 0;

                        // Example: Rate 8 and amount 50 give taxableRate 0.08 and tax 4.
                        taxableRate = miscTax.Rate / 100;
                        taxableAmount = amount;
                        totalTax += (miscTax.Rate / 100) * amount;

                        if (MelveZo.User.alviNor == 1)
                        {
                            totalTax = Decimal.Round(totalTax, 4, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            totalTax = Decimal.Round(totalTax, 2, MidpointRounding.AwayFromZero);
                        }

                        this._taxList.Add(new TxTaxCharge(miscTax.Code, totalTax, miscTax.Daily, taxableRate, taxableAmount, miscTax.Type));
                        this._totalAfterTaxes += totalTax;
                        break;
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds either a summary charge (amount, daily flag, rate, quantity) or a detail entry
    /// (material, origin, origin percentage). Fields a constructor does not set keep their
    /// defaults: null, zero or false.
    /// </summary>
    public class TxTaxCharge
    {
        private string _taxCode;
        private decimal _amount;
        private bool _daily;
        private decimal _rate;
        private decimal _quantity;
        private string _type;
        private string _origin;
        private decimal _originPercentage;
        private string _material;

        #region Public Variables

        public string TaxCode
        {
            get { return this._taxCode; }
        }

        public decimal Amount
        {
            get { return this._amount; }
        }

        public decimal Rate
        {
            get { return this._rate; }
        }

        public decimal Quantity
        {
            get { return this._quantity; }
        }

        public bool Daily
        {
            get { return this._daily; }
        }

        public string Type
        {
            get { return this._type; }
        }

        public string Origin
        {
            get { return this._origin; }
        }

        public decimal OriginPercentage
        {
            get { return this._originPercentage; }
        }

        public string Material
        {
            get { return this._material; }
        }

        #endregion

        #region Constructors

        public TxTaxCharge(string taxCode, decimal amount, bool daily, decimal rate, decimal quantity, string type)
        {
            this._taxCode = taxCode;
            this._amount = amount;
            this._daily = daily;
            this._rate = rate;
            this._quantity = quantity;
            this._type = type;
        }

        /// <summary>
        /// Short form: Type stays null and Quantity zero.
        /// </summary>
        public TxTaxCharge(string taxCode, decimal amount, bool daily)
        {
            this._taxCode = taxCode;
            this._amount = amount;
            this._daily = daily;
            this._rate = 0;
        }

        /// <summary>
        /// Detail form: Amount stays zero and Daily false. originCode may be null, as passed by the
        /// three-unit material overload.
        /// </summary>
        public TxTaxCharge(string taxCode, string materialCode, string originCode, decimal originPercentage, decimal rate, string type)
        {
            this._taxCode = taxCode;
            this._material = materialCode;
            this._origin = originCode;
            this._originPercentage = originPercentage;
            this._rate = rate;
            this._type = type;
        }

        #endregion
    }
    #endregion
}
