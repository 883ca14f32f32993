/*
 * Prices a batch of calls: CalculateChargeAmount walks a list of CallService values, looks up each
 * call's rate and unit type, and works out a net charge. It then asks CalculateSurcharges for the
 * surcharges that apply to that customer, site, service and activity on the assign date. The net
 * charge and each surcharge go through TxAppliedTaxes with the site's tax jurisdiction, or the
 * customer's when the site's has no code, and the results are summed into the call's ChargeAmount.
 * Each updated call is written back into the caller's list and the grand total is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelveZo;

namespace TxObjects
{
    public class TxCallService
    {
        public int WorkOrder { get; set; }
        public bool MultiCallWO { get; set; }

        /// <summary>
        /// Built from the static User connection settings when the service is constructed;
        /// CalculateSurcharges runs its SQL through it.
        /// </summary>
        Database db_COMP = new Database(User.strServer, User.strUserId,
                                                 User.strPassWord,
                                                 User.strDataBase_COMP, true);

        /// <summary>
        /// WorkOrder starts at -1 and MultiCallWO at false until the caller sets them.
        /// </summary>
        public TxCallService()
        {
            WorkOrder = -1;
            MultiCallWO = false;
        }

        /// <summary>
        /// Returns the sum of every call's ChargeAmount and also fills Rate, PerStop and
        /// ChargeAmount on each element of callServices. Each call runs its own surcharge query, so
        /// cost grows with the list length; an empty list returns 0.00.
        /// </summary>
        public decimal CalculateChargeAmount(ref List<CallService> callServices)
        {
            decimal nTotalCharges = 0.00M;

            for (int i = 0; i < callServices.Count; i++)
            {
                CallService currentCall = callServices[i];
                TxCustomer cust = new TxCustomer(currentCall.Cust);
                TxSite site = new TxSite(currentCall.Cust, currentCall.Site);

                decimal dNet = 0.00M;
                decimal totalSurchargeCharge = 0.00M;
                decimal dSurcharge = 0.00M;

                //Calculate Net charge:-
                //Get the rate
                TxRate.EFF rate = TxRate.Get(currentCall.Cust, currentCall.Site, currentCall.Serv, currentCall.Activity, currentCall.AssignDate);
                currentCall.Rate = rate.Rate;
                // Takes CM12_UNIT from the first row of TxGlobalDataView.CM12 whose CM12_CODE
                // matches the activity, ignoring case; First throws InvalidOperationException when
                // no row matches, so every activity passed in needs a row there.
                string unitType = (TxGlobalDataView.CM12.Cast<DataRowView>().Where(row => row["CM12_CODE"].ToString().Equals(currentCall.Activity, StringComparison.OrdinalIgnoreCase))).Select(row => row["CM12_UNIT"].ToString()).First();
                // Unit P charges the rate once per call whatever the lifts; any other unit
                // multiplies, e.g. 3 lifts at 12.50 give a net of 37.50, while unit P at 12.50
                // gives 12.50.
                currentCall.PerStop = unitType.ToUpper() == "P"; //P=Stop; P=Fixed for Rolloffs; 
                if (currentCall.PerStop == true)
                {
                    dNet = currentCall.Rate;
                }
                else
                {
                    dNet = currentCall.Lifts * currentCall.Rate;
                }

                //tax jurisdiction
                TxTaxJurisdiction jur = site.TaxJurisdiction;
                // A site jurisdiction without a code falls back to the customer's, which is then
                // used for the net charge and for every surcharge.
                if (jur.Code == null)
                {
                    jur = cust.TaxJurisdiction;
                }

                // The call's lifts serve as the surcharge quantity.
                DataView dv1 = CalculateSurcharges(currentCall.Activity, currentCall.Lifts, currentCall.AssignDate, currentCall.Cust, currentCall.Site, currentCall.Serv);
                const decimal SURCHARGETAXRATE = 1.00M;
                // Compute returns DBNull when the view has no rows, and its ToString is empty, so
                // dSurcharge stays 0.00 instead of failing to parse.
                string dSum = dv1.Table.Compute("SUM(CHG)", "").ToString();
                if (dSum != "")
                    dSurcharge = decimal.Parse(dSum);
                
                // The service's container size and unit-of-measure code go into the tax
                // calculation for the net charge along with the lift count.
                TxService Ser = new TxService(currentCall.Cust, currentCall.Site, currentCall.Serv);
                TxAppliedTaxes ChargeTax = new TxAppliedTaxes(new TxActivityType(currentCall.Activity),
                                                jur, dNet, currentCall.Lifts, currentCall.Lifts,
                                                Ser.ContainerSize, Ser.UnitOfMeasure.Code);

                // Each surcharge row is taxed on its own under its SP01_CODE transaction type; the
                // unboxing cast needs CHG to come back as a decimal.
                foreach (DataRowView dr in dv1)
                {
                    TxAppliedTaxes taxSurcharges = new TxAppliedTaxes( new TxMiscTransactionType(dr["SP01_CODE"].ToString()),
                                                   jur,(decimal)dr["CHG"], SURCHARGETAXRATE);
                    totalSurchargeCharge = totalSurchargeCharge + taxSurcharges.TotalAfterTaxes;
                }

                // Adds the untaxed net and surcharge sum to the two TotalAfterTaxes values, e.g.
                // net 37.50, surcharges 10.00 and TotalAfterTaxes values 3.00 and 0.80 give 51.30.
                currentCall.ChargeAmount = dNet + ChargeTax.TotalAfterTaxes + dSurcharge + totalSurchargeCharge;
                nTotalCharges = nTotalCharges + currentCall.ChargeAmount;
                // CallService is a struct, so currentCall is a copy; without storing it back at
                // index i the caller's list would keep the old Rate, PerStop and ChargeAmount.
                callServices[i] = currentCall;
            }
            return nTotalCharges;
        }

        /// <summary>
        /// Returns a view named Surcharge with one row per applicable surcharge, holding the
        /// computed charge CHG and its SP01_CODE. Rows come from active default SP01 surcharges
        /// that have no SP03 row for the customer or site, plus active non-default ones linked to
        /// the customer in SP03. Each also needs a default SP04 rate effective on dt, and SP02
        /// criteria matching both the service type and strActv.
        /// </summary>
        public DataView CalculateSurcharges(string strActv, decimal dQty, DateTime dt, int iCust, int iSite, int iServ)
        {
            // Doubles apostrophes so the activity code fits inside the quoted SQL literals it is
            // pasted into; a null activity becomes an empty string.
            string actv = (strActv ?? "").Replace("'", "''");
            string sqlPart2 = "";
            // Rate type F gives quantity × container size × LM06 unit factor (1 when no factor
            // row) × rate when SP01_MULTIPLY is 1, otherwise quantity × rate. Other types take a
            // percentage of the activity rate, from the latest CM19 row for this service or else
            // CM12, rounded to 2 places: rate 50, quantity 2 and SP04 rate 10 give 50 × 2 × 10 /
            // 100 = 10.00. A customer- and site-specific SP04 rate replaces the default when
            // present.
            sqlPart2 = @"DECLARE @date DATETIME, @cust int, @site int, @serv int, @Qty decimal(18,2)
                            SET @Qty = " + dQty + @"
                            SET @date ='" + dt.ToShortDateString() + @"'  SET @cust = " + iCust + " SET @site = " + iSite + " SET @serv = " + iServ + @"SELECT CASE WHEN SP04_RATETYPE = 'F' THEN CASE WHEN SP01_MULTIPLY = 1 THEN @Qty * CM05_SIZE * ISNULL(LM06_FACT,1)* SP04_RATE ELSE @Qty * SP04_RATE END   
                            ELSE round(isnull(cm19_rate, cm12_rate) * @Qty * SP04_RATE/100,2) END AS CHG, SP01_CODE 
                            FROM (SELECT * FROM CM05 WHERE CM05_CUST = @cust AND CM05_SITE = @site AND CM05_SERV = @serv)cm05 
                            INNER JOIN 
                            (
	                            SELECT CM03_CUST, CM04_SITE, SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO, ISNULL(Sp.SP04_RATE, RATE.SP04_RATE) AS SP04_RATE, ISNULL(Sp.SP04_RATETYPE, RATE.SP04_RATETYPE) AS SP04_RATETYPE FROM 
	                            (
	                            -- applied surcharges
		                            SELECT DISTINCT CM03_CUST, CM04_SITE, SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO FROM 
		                            ( 
			                            SELECT CM03_CUST, CM04_SITE, S1.SP01_ID AS SCHID, SP03_CUST, S1.SP01_MULTIPLY, S1.SP01_UOM, S1.SP01_CODE, S1.SP01_ZERO
			                            FROM (SELECT CM03_CUST, NULL AS CM04_SITE FROM CM03 WHERE CM03_CUST = @cust UNION ALL SELECT CM04_CUST AS CM03_CUST, CM04_SITE FROM CM04 WHERE CM04_CUST = @cust)CM03 
			                            CROSS JOIN (SELECT * FROM SP01 WHERE SP01_DEFA = 1 AND SP01_ACTIVE = 1) S1 
			                            LEFT OUTER JOIN (SELECT SP03_CUST, SP03_SITE, SP03_LINK FROM dbo.SP03 INNER JOIN dbo.SP01 ON SP01_ID = SP03_LINK AND SP01_DEFA = 1 )C  
			                            ON C.SP03_LINK = S1.SP01_ID AND C.SP03_CUST = CM03_CUST AND ISNULL(C.SP03_SITE, 0) = ISNULL(CM04_SITE,0)  
			                            )UU WHERE SP03_CUST IS NULL  
		                            UNION ALL 
		                            SELECT DISTINCT CM03_CUST, CM04_SITE, SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO FROM
		                                ( 
			                            SELECT SP03_CUST AS CM03_CUST, SP03_SITE AS CM04_SITE, SP03_LINK AS SCHID, SP01_MULTIPLY, SP01_UOM, SP01_CODE, SP01_ZERO FROM SP03 
			                            INNER JOIN SP01 ON SP01_ID = SP03_LINK AND SP01_DEFA = 0 AND SP01_ACTIVE = 1
                                        WHERE SP03_CUST = @cust
		                            )UU 
	                            )SC 
	                            -- default rates 
	                            LEFT OUTER JOIN (SELECT SP04_ID, SP04_LINK, SP04_RATE, SP04_EFFD, SP04_RATETYPE FROM SP04 
                                INNER JOIN (SELECT SP04_LINK AS LNK, MAX(SP04_EFFD) AS EFFD FROM SP04 WHERE SP04_EFFD <= @date AND SP04_CUST IS NULL AND SP04_SITE IS NULL 
                                GROUP BY SP04_LINK)EFFD ON SP04_LINK = LNK AND SP04_EFFD = EFFD)RATE ON RATE.SP04_LINK = SCHID  
	                            -- surcharge custom rates
	                            LEFT OUTER JOIN SP04 Sp ON Sp.SP04_LINK = RATE.SP04_LINK AND Sp.SP04_CUST = CM03_CUST AND CM04_SITE = Sp.SP04_SITE AND Sp.SP04_RATE IS NOT NULL 
	                            --Then check that the service criteria matches
	                            INNER JOIN (
		                            SELECT X.* FROM 
			                            (
			                            SELECT SP1.SP02_LINK, CM05_UOM, CM05_SIZE, CM05_CUST, CM05_SITE, CM05_SERV FROM (SELECT * FROM CM05 WHERE CM05_CUST = @cust AND CM05_SITE = @site AND CM05_SERV = @serv)CM05 
			                            INNER JOIN SP02 SP1 ON SP1.SP02_CODE = CM05_TYPE AND SP1.SP02_TYPE = 'S'     
			                            --Activity Code
			                            INNER JOIN SP02 SP2 ON SP1.SP02_LINK = SP2.SP02_LINK AND SP2.SP02_CODE = '" + actv + @"' AND SP2.SP02_TYPE = 'A'
			                            ) X     
			                            LEFT OUTER JOIN SP01 ON X.SP02_LINK = SP01_ID    	";
            // The final filter always keeps a surcharge flagged SP01_ZERO = 1, and keeps one
            // flagged 0 only when the activity rate is non-zero, since AND binds before OR. CM19
            // rates count only with unit S, P or V and an effective date on or before the date.
            sqlPart2 = sqlPart2 + @"
		                            )ServiceCheck on 
	                            ServiceCheck.CM05_CUST = SC.CM03_CUST AND ServiceCheck.CM05_SITE = ISNULL(SC.CM04_SITE,0) AND SC.SCHID = ServiceCheck.SP02_LINK
                            WHERE RATE.SP04_RATE IS NOT NULL
                            )CustSC on CustSC.cm03_cust = cm05.cm05_cust
                            LEFT OUTER JOIN LM06 ON CM05.CM05_UOM = LM06_UOM1 AND SP01_UOM = LM06_UOM2 
                            INNER JOIN CM12 on '" + actv + @"'=CM12.CM12_CODE	
                            LEFT OUTER JOIN (
 		                            SELECT cm19date.cm19_cust, cm19date.cm19_site, cm19date.cm19_serv, cm19date.cm19_actv, rate.cm19_rate, rate.cm19_id, rate.cm19_unit 
		                            FROM ( 
			                            SELECT cm19_cust, cm19_site, cm19_serv, cm19_actv, MAX( cm19_effd ) AS maxdate, cm19_unit  			
		                            FROM cm19 WHERE CM19_CUST = @cust AND CM19_SITE = @site AND CM19_SERV = @serv AND CM19_EFFD <= @date and cm19_actv = '" + actv + @"' AND CM19_UNIT IN ('S', 'P', 'V')
		                            GROUP BY cm19_cust, cm19_site, cm19_serv, cm19_actv, cm19_unit) cm19date 		
		                            LEFT outer join cm19 rate ON cm19date.cm19_cust = rate.cm19_cust AND cm19date.cm19_site = rate.cm19_site AND cm19date.cm19_serv = rate.cm19_serv
 		                            AND cm19date.cm19_actv = rate.cm19_actv AND cm19date.maxdate = rate.cm19_effd ) cc
 		                            ON cm05.cm05_cust = cc.cm19_cust AND cm05.cm05_site = cc.cm19_site AND cm05.cm05_serv = cc.cm19_serv AND '" + actv + @"' = cc.cm19_actv 
                            WHERE SP01_ZERO = 1 OR SP01_ZERO = 0 AND ISNULL(CM19_RATE, CM12_RATE) <> 0 ";
            // Runs the batch on db_COMP; the view's table supplies the SUM(CHG) used in
            // CalculateChargeAmount.
            return db_COMP.GetDataView(sqlPart2, "Surcharge");
        }

        /// <summary>
        /// One call to price. The first group of fields is input, CalculateChargeAmount fills
        /// ChargeAmount, Rate and PerStop, and AssignDate picks the effective rates and surcharges.
        /// </summary>
        public struct CallService
        {
            public int Cust;
            public int Site;
            public int Serv;
            public string Activity;
            public decimal Lifts;

            public decimal ChargeAmount;
            public decimal Rate;
            public bool PerStop;

            public int WoNum;
            public string WoMessage;
            public int Logid;
            public string StatusTable;

            public DateTime AssignDate;

            /// <summary>
            /// Output fields start at zero and false, so an unpriced call reads as a zero charge.
            /// </summary>
            public CallService(int logid, int cust, int site, int serv, string actv, decimal lifts, int wonum, string wotext, string statusTable, DateTime assignDate)
            {
                Cust = cust;
                Site = site;
                Serv = serv;
                Activity = actv;
                Lifts = lifts;

                ChargeAmount = 0.00M;
                Rate = 0.00M;
                PerStop = false;

                WoNum = wonum;
                WoMessage = wotext;
                Logid = logid;
                StatusTable = statusTable;

                AssignDate = assignDate;
            }
        }
    }
}
