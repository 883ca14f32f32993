/*
 * Defines a typed DataSet with three tables: Route, Facility and Stop. Each table's constructor
 * declares its columns once through AddColumns, and each table class overrides the DataTable
 * factory hooks so that new rows, copies and enumeration all give the matching typed row class.
 * Each typed row class exposes one property per column, and every getter goes through GetValue.
 * GetValue turns a DBNull text column into null and a DBNull of any other type into
 * StrongTypingException, so non-text columns must be checked with the row's Is…Null methods, where
 * they exist, before they are read. Stops and routes share a RouteNumber column, but no relation
 * or key ties them together.
 */
namespace RouteOptimizer.Models
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;

    /// <summary>
    /// Typed DataSet of one route model handed to a planner: the routes (each a vehicle leaving
    /// and returning to its depot), the disposal facilities and the stops to be ordered.
    /// </summary>
    [Serializable]
    [DesignerCategory("code")]
    public partial class RouteModel : DataSet
    {
        /// <summary>
        /// Set once by InitClass and returned by the three table properties. Each is also in
        /// Tables, so the property and the lookup by table name reach the same object.
        /// </summary>
        private RouteDataTable tableRoute;
        private FacilityDataTable tableFacility;
        private StopDataTable tableStop;

        /// <summary>
        /// The table fields stay null until InitClass runs here, so no table property can be used
        /// before construction ends.
        /// </summary>
        public RouteModel()
        {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        public RouteDataTable Route
        {
            get { return this.tableRoute; }
        }

        public FacilityDataTable Facility
        {
            get { return this.tableFacility; }
        }

        public StopDataTable Stop
        {
            get { return this.tableStop; }
        }

        private void InitClass()
        {
            // Each field is assigned before its table is added. Table names must stay unique
            // within the DataSet, or Tables.Add throws DuplicateNameException.
            this.DataSetName = "RouteModel";
            this.tableRoute = new RouteDataTable();
            this.Tables.Add(this.tableRoute);
            this.tableFacility = new FacilityDataTable();
            this.Tables.Add(this.tableFacility);
            this.tableStop = new StopDataTable();
            this.Tables.Add(this.tableStop);
        }

        /// <summary>
        /// Reads a typed column: a DBNull text column reads as null, any other DBNull column
        /// throws StrongTypingException (check it with its Is…Null method first).
        /// </summary>
        private static T GetValue<T>(DataRow row, string column)
        {
            // Only string returns early. For an int, TimeSpan or DateTime column, a DBNull falls
            // through to the cast below instead of yielding 0 or a default date.
            if (typeof(T) == typeof(string) && row.IsNull(column))
            {
                return default(T);
            }
            try
            {
                // Unboxing needs the stored object to be exactly T. Every column type declared
                // through AddColumns matches its property's type, so a set value casts and
                // DBNull.Value raises InvalidCastException. A column name that doesn't exist makes
                // row[column] throw ArgumentException before any cast.
                return (T)row[column];
            }
            catch (InvalidCastException e)
            {
                // Keeps the cast error as the inner exception, and the message names both the
                // column and the table, e.g. column 'StartTime' in table 'Route'.
                throw new StrongTypingException("The value for column '" + column + "' in table '" + row.Table.TableName + "' is DBNull.", e);
            }
        }

        private static void AddColumns(DataTable table, params object[] nameTypePairs)
        {
            // Arguments alternate name and type, e.g. ("RouteNumber", typeof(int), "Address",
            // typeof(string)) adds an int column, then a string column. The count must be even,
            // with strings at even indexes and Type objects at odd ones, or a cast or the i + 1
            // index throws. Column order follows argument order.
            for (int i = 0; i < nameTypePairs.Length; i += 2)
            {
                table.Columns.Add((string)nameTypePairs[i], (Type)nameTypePairs[i + 1]);
            }
        }

        #region Route
        public partial class RouteDataTable : DataTable, IEnumerable<RouteRow>
        {
            public RouteDataTable()
            {
                this.TableName = "Route";
                // Only RouteNumber, TimeToComplete and StartTime are non-text. Cost, capacity and
                // coordinates are stored as text, so any arithmetic on them needs parsing by the
                // caller.
                AddColumns(this, "RouteNumber", typeof(int), "Address", typeof(string), "City", typeof(string),
                    "StateID", typeof(string), "ZipCode", typeof(string), "Latitude", typeof(string), "Longitude", typeof(string),
                    "TimeToComplete", typeof(TimeSpan), "StartTime", typeof(DateTime), "HourlyCost", typeof(string),
                    "VehicleCapacity", typeof(string));
            }

            /// <summary>
            /// Counts every row in Rows, including rows marked Deleted but not yet accepted.
            /// Reading a column of such a row throws DeletedRowInaccessibleException.
            /// </summary>
            public int Count
            {
                get { return this.Rows.Count; }
            }

            public RouteRow this[int index]
            {
                // Throws IndexOutOfRangeException outside 0..Count-1. The cast holds because
                // NewRowFromBuilder makes every row of this table a RouteRow.
                get { return (RouteRow)this.Rows[index]; }
            }

            public IEnumerator<RouteRow> GetEnumerator()
            {
                // Yields the rows lazily, in the order of Rows. The explicit non-generic version
                // below forwards here, since DataTable itself does not implement IEnumerable.
                foreach (DataRow row in this.Rows)
                {
                    yield return (RouteRow)row;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public RouteRow NewRouteRow()
            {
                // NewRow builds the row through NewRowFromBuilder, so the cast succeeds. The row
                // has this table's columns but stays detached until AddRouteRow puts it in Rows.
                return (RouteRow)this.NewRow();
            }

            public void AddRouteRow(RouteRow row)
            {
                // Rows.Add throws ArgumentException if the row already belongs to this or another
                // table, so each new row can be added only once.
                this.Rows.Add(row);
            }

            protected override DataTable CreateInstance()
            {
                // DataTable's Clone and Copy create the new table through CreateInstance, so
                // copies stay RouteDataTable with this constructor's columns.
                return new RouteDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // Used by NewRow and whenever the table creates rows while loading data, which
                // makes every row of this table a RouteRow.
                return new RouteRow(builder);
            }

            protected override Type GetRowType()
            {
                // Tells DataTable which row class this table makes.
                return typeof(RouteRow);
            }
        }

        public partial class RouteRow : DataRow
        {
            /// <summary>
            /// Internal, so callers get rows only through NewRouteRow.
            /// </summary>
            internal RouteRow(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// RouteNumber has no null check, so reading it on a row where it was never set throws
            /// StrongTypingException. Text properties such as Address read null instead.
            /// </summary>
            public int RouteNumber { get { return GetValue<int>(this, "RouteNumber"); } set { this["RouteNumber"] = value; } }
            public string Address { get { return GetValue<string>(this, "Address"); } set { this["Address"] = value; } }
            public string City { get { return GetValue<string>(this, "City"); } set { this["City"] = value; } }
            public string StateID { get { return GetValue<string>(this, "StateID"); } set { this["StateID"] = value; } }
            public string ZipCode { get { return GetValue<string>(this, "ZipCode"); } set { this["ZipCode"] = value; } }
            public string Latitude { get { return GetValue<string>(this, "Latitude"); } set { this["Latitude"] = value; } }
            public string Longitude { get { return GetValue<string>(this, "Longitude"); } set { this["Longitude"] = value; } }
            /// <summary>
            /// Read TimeToComplete only after IsTimeToCompleteNull returns false, and StartTime
            /// only after IsStartTimeNull returns false, or the getter throws.
            /// </summary>
            public TimeSpan TimeToComplete { get { return GetValue<TimeSpan>(this, "TimeToComplete"); } set { this["TimeToComplete"] = value; } }
            public DateTime StartTime { get { return GetValue<DateTime>(this, "StartTime"); } set { this["StartTime"] = value; } }
            public string HourlyCost { get { return GetValue<string>(this, "HourlyCost"); } set { this["HourlyCost"] = value; } }
            public string VehicleCapacity { get { return GetValue<string>(this, "VehicleCapacity"); } set { this["VehicleCapacity"] = value; } }

            /// <summary>
            /// The route's only null checks, covering its two non-text columns other than
            /// RouteNumber.
            /// </summary>
            public bool IsTimeToCompleteNull()
            {
                return this.IsNull("TimeToComplete");
            }

            public bool IsStartTimeNull()
            {
                return this.IsNull("StartTime");
            }
        }
        #endregion

        #region Facility
        public partial class FacilityDataTable : DataTable, IEnumerable<FacilityRow>
        {
            public FacilityDataTable()
            {
                this.TableName = "Facility";
                // Same address and coordinate columns as Route, without the time, cost and
                // capacity columns.
                AddColumns(this, "FacilityNumber", typeof(int), "Address", typeof(string), "City", typeof(string),
                    "StateID", typeof(string), "ZipCode", typeof(string), "Latitude", typeof(string), "Longitude", typeof(string));
            }

            public int Count
            {
                // Includes rows marked Deleted, as in the route table.
                get { return this.Rows.Count; }
            }

            public FacilityRow this[int index]
            {
                get { return (FacilityRow)this.Rows[index]; }
            }

            public IEnumerator<FacilityRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                {
                    yield return (FacilityRow)row;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public FacilityRow NewFacilityRow()
            {
                // The cast holds because NewRowFromBuilder below makes FacilityRow instances, and
                // the row stays detached until AddFacilityRow.
                return (FacilityRow)this.NewRow();
            }

            public void AddFacilityRow(FacilityRow row)
            {
                this.Rows.Add(row);
            }

            protected override DataTable CreateInstance()
            {
                // Keeps clones and copies typed as FacilityDataTable.
                return new FacilityDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new FacilityRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(FacilityRow);
            }
        }

        public partial class FacilityRow : DataRow
        {
            internal FacilityRow(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// FacilityRow has no Is…Null methods, so FacilityNumber must be set before it is read.
            /// Unset text columns read as null.
            /// </summary>
            public int FacilityNumber { get { return GetValue<int>(this, "FacilityNumber"); } set { this["FacilityNumber"] = value; } }
            public string Address { get { return GetValue<string>(this, "Address"); } set { this["Address"] = value; } }
            public string City { get { return GetValue<string>(this, "City"); } set { this["City"] = value; } }
            public string StateID { get { return GetValue<string>(this, "StateID"); } set { this["StateID"] = value; } }
            public string ZipCode { get { return GetValue<string>(this, "ZipCode"); } set { this["ZipCode"] = value; } }
            public string Latitude { get { return GetValue<string>(this, "Latitude"); } set { this["Latitude"] = value; } }
            public string Longitude { get { return GetValue<string>(this, "Longitude"); } set { this["Longitude"] = value; } }
        }
        #endregion

        #region Stop
        public partial class StopDataTable : DataTable, IEnumerable<StopRow>
        {
            public StopDataTable()
            {
                this.TableName = "Stop";
                // RouteNumber matches a stop to the Route row with the same number by value only,
                // since no relation or constraint checks it. RouteSequence and the lift and
                // quantity columns are text, while Duration and the two time window columns are
                // TimeSpan.
                AddColumns(this, "RM0DD_ID", typeof(int), "Customer", typeof(int), "Site", typeof(int), "Service", typeof(int),
                    "RouteNumber", typeof(int), "RouteSequence", typeof(string), "Schedule", typeof(string),
                    "MaxLifts", typeof(string), "Quantity", typeof(string), "ServiceQuantity", typeof(string),
                    "Duration", typeof(TimeSpan), "TimeWindowStart", typeof(TimeSpan), "TimeWindowEnd", typeof(TimeSpan),
                    "Address", typeof(string), "City", typeof(string), "StateID", typeof(string), "ZipCode", typeof(string),
                    "Latitude", typeof(string), "Longitude", typeof(string));
            }

            public int Count
            {
                get { return this.Rows.Count; }
            }

            public StopRow this[int index]
            {
                // Throws IndexOutOfRangeException outside 0..Count-1, and every row is a StopRow
                // through NewRowFromBuilder.
                get { return (StopRow)this.Rows[index]; }
            }

            public IEnumerator<StopRow> GetEnumerator()
            {
                foreach (DataRow row in this.Rows)
                {
                    yield return (StopRow)row;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }

            public StopRow NewStopRow()
            {
                // The row stays detached until AddStopRow, and Rows.Add rejects a row that already
                // belongs to a table.
                return (StopRow)this.NewRow();
            }

            public void AddStopRow(StopRow row)
            {
                this.Rows.Add(row);
            }

            protected override DataTable CreateInstance()
            {
                // Keeps clones and copies typed as StopDataTable.
                return new StopDataTable();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new StopRow(builder);
            }

            protected override Type GetRowType()
            {
                return typeof(StopRow);
            }
        }

        public partial class StopRow : DataRow
        {
            internal StopRow(DataRowBuilder rb) : base(rb)
            {
            }

            /// <summary>
            /// The five int columns have no null checks, so all must be set before they are read.
            /// </summary>
            public int RM0DD_ID { get { return GetValue<int>(this, "RM0DD_ID"); } set { this["RM0DD_ID"] = value; } }
            public int Customer { get { return GetValue<int>(this, "Customer"); } set { this["Customer"] = value; } }
            public int Site { get { return GetValue<int>(this, "Site"); } set { this["Site"] = value; } }
            public int Service { get { return GetValue<int>(this, "Service"); } set { this["Service"] = value; } }
            public int RouteNumber { get { return GetValue<int>(this, "RouteNumber"); } set { this["RouteNumber"] = value; } }
            /// <summary>
            /// RouteSequence is text, so sorting stops by it orders them as strings, e.g. "10"
            /// comes before "9".
            /// </summary>
            public string RouteSequence { get { return GetValue<string>(this, "RouteSequence"); } set { this["RouteSequence"] = value; } }
            public string Schedule { get { return GetValue<string>(this, "Schedule"); } set { this["Schedule"] = value; } }
            public string MaxLifts { get { return GetValue<string>(this, "MaxLifts"); } set { this["MaxLifts"] = value; } }
            public string Quantity { get { return GetValue<string>(this, "Quantity"); } set { this["Quantity"] = value; } }
            public string ServiceQuantity { get { return GetValue<string>(this, "ServiceQuantity"); } set { this["ServiceQuantity"] = value; } }
            /// <summary>
            /// Duration and the window bounds are the only stop fields with Is…Null checks below.
            /// Nothing here requires TimeWindowEnd to be later than TimeWindowStart.
            /// </summary>
            public TimeSpan Duration { get { return GetValue<TimeSpan>(this, "Duration"); } set { this["Duration"] = value; } }
            public TimeSpan TimeWindowStart { get { return GetValue<TimeSpan>(this, "TimeWindowStart"); } set { this["TimeWindowStart"] = value; } }
            public TimeSpan TimeWindowEnd { get { return GetValue<TimeSpan>(this, "TimeWindowEnd"); } set { this["TimeWindowEnd"] = value; } }
            public string Address { get { return GetValue<string>(this, "Address"); } set { this["Address"] = value; } }
            public string City { get { return GetValue<string>(this, "City"); } set { this["City"] = value; } }
            public string StateID { get { return GetValue<string>(this, "StateID"); } set { this["StateID"] = value; } }
            public string ZipCode { get { return GetValue<string>(this, "ZipCode"); } set { this["ZipCode"] = value; } }
            public string Latitude { get { return GetValue<string>(this, "Latitude"); } set { this["Latitude"] = value; } }
            public string Longitude { get { return GetValue<string>(this, "Longitude"); } set { this["Longitude"] = value; } }

            public bool IsDurationNull()
            {
                return this.IsNull("Duration");
            }

            public bool IsTimeWindowStartNull()
            {
                return this.IsNull("TimeWindowStart");
            }

            public bool IsTimeWindowEndNull()
            {
                return this.IsNull("TimeWindowEnd");
            }
        }
        #endregion
    }
}
