/*
 * Groups one instance of each of the twelve sheet types in a single object. Each sheet is created
 * when Sheets is constructed and is kept in a readonly field. Each property returns that same
 * instance on every read. Callers therefore share one object per sheet, so additions to a list
 * such as Base.Bases are visible through later reads.
 */
using EvvaLio.Models.Excel.EvvaLio;

namespace EvvaLio.Models.Excel
{

    internal class Sheets
    {

        /// <summary>
        /// Readonly fixes which instance each property returns, but the sheets' own contents stay
        /// mutable.
        /// </summary>
        private readonly AvoidAreaSheet _avoidAreaSheet = new AvoidAreaSheet();
        private readonly BaseSheet _baseSheetSheet = new BaseSheet();
        private readonly ProjectSheet _projectSheet = new ProjectSheet();
        private readonly MetaInfoSheet _metaInfoSheet = new MetaInfoSheet();
        private readonly OrdersTxtSheet _ordersTxtSheet = new OrdersTxtSheet();
        private readonly ResourcesTxtSheet _resourcesTxtSheet = new ResourcesTxtSheet();
        private readonly RoadBookSheet _roadBookSheet = new RoadBookSheet();
        private readonly RouteLineGeometrySheet _routeLineGeometrySheet = new RouteLineGeometrySheet();
        private readonly RouteSheet _routeSheet = new RouteSheet();
        private readonly StopSheet _stopSheet = new StopSheet();
        private readonly TransferFacilitySheet _transferFacilitySheet = new TransferFacilitySheet();
        private readonly VehicleSheet _vehicleSheet = new VehicleSheet();

        /// <summary>
        /// Getter-only properties: callers cannot replace a sheet, only change what it holds.
        /// </summary>
        public MetaInfoSheet MetaInfo => _metaInfoSheet;

        public BaseSheet Base => _baseSheetSheet;

        public ProjectSheet Project => _projectSheet;

        public VehicleSheet Vehicle => _vehicleSheet;

        public StopSheet Stop => _stopSheet;

        public AvoidAreaSheet AvoidArea => _avoidAreaSheet;

        public OrdersTxtSheet OrdersTxt => _ordersTxtSheet;

        public ResourcesTxtSheet ResourcesTxt => _resourcesTxtSheet;

        public RoadBookSheet RoadBook => _roadBookSheet;

        public RouteSheet Route => _routeSheet;

        public RouteLineGeometrySheet RouteLineGeometry => _routeLineGeometrySheet;

        public TransferFacilitySheet TransferFacility => _transferFacilitySheet;

    }

}
