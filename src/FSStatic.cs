/*
 * Static state shared across the program: owner form, active finder window, current models, model
 * manager and open mode. Info rebuilds the info form whenever it is null or disposed and, if a
 * window is active, shows that window's region on it.
 */
namespace FSFinder
{
	public class FSStatic
	{
		public static Form1 owner;

		private static FormInfo info;
		public static FormInfo Info
		{
			get
			{
				if (info == null || info.IsDisposed)
				{
					info = new FormInfo(owner);
					info.setInfo();
					if(active != null){
						info.showRegionResult(active.start, active.end);
					}
				}
				return info;
			}
		}

		private static FormUnivModelFinder active;
		public static FormUnivModelFinder Active
		{
			get
			{
				return active;
			}
			set
			{
				// The field is assigned before Info is read, so a rebuilt info form already shows
				// the new window's region.
				active = value;
				if (value == null)
				{
					Info.initialize();
				}
				else
				{
					Info.setInfo();
					// The Selection details tab follows the new window's region too.
					Info.showRegionResult(value.start, value.end);
				}
			}
		}

		public static UnivModel[] currentModels;

		public static ModelManage mm;

		public static OPEN_MODE openMode = OPEN_MODE.Analysis;
	}
}
