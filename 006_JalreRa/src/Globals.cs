namespace JalreRa
{
	/// <summary>
	/// Values shared by this part's screens.
	/// </summary>
	public static class Globals
	{
		/// <summary>
		/// Security ids (PGMACC_MENUID) of the sales module's menus, checked with
		/// CommonUtility.HasMenuPermissions.
		/// </summary>
		public static class SECURITY_MENU_OPTIONS
		{
			/// <summary>May see the contracts of every sales rep, not only of the reps the user manages.</summary>
			public const int ADMIN_SALES_PERS = 5301;
			public const int OPEN_CONTRACT = 5302;
			public const int OPEN_PROSPECT = 5303;
			public const int OPEN_CUSTOMER = 5304;
		}
	}
}
