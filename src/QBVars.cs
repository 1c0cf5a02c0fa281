/*
 * Keeps the single QuickBooks session that connecting and list-loading code share.
 */
using QuickBooks;

namespace AOQBSmartMatch2013
{
	internal static class QBVars
	{
		public static class QB
		{
			public static readonly QBSessionManager SessionManager = new QBSessionManager();
		}
	}
}
