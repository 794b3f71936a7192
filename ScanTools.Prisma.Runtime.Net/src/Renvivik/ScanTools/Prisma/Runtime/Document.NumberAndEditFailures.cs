namespace Renvivik.ScanTools.Prisma.Runtime
{
	public partial class Document
	{
		/// <summary>
		/// The document's number in the session, counting from 0; -1 when there is no current document.
		/// </summary>
		public int DocumentNumber { get; internal set; } = -1;

		/// <summary>
		/// The query ApplyEditProfile reads: one row a failed edit of this document (Message, Value,
		/// FailureMode, Omits, Multiples, Edit Ordinal, Sheet Number).
		/// </summary>
		internal string SQLEditFailures
		{
			get { return string.Format("select * from [Edit Failures of {0}]", this._DocDefinition.Name.Replace("]", "]]")); }
		}
	}
}
