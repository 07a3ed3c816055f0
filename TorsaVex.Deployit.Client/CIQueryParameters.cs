/*
 * Holds the type, parent, pattern and paging filters of a configuration item query, and compares
 * two queries field by field.
 */
using System;

namespace TorsaVex.Deployit.Client {
	public class CIQueryParameters : IEquatable<CIQueryParameters>
	{
		public string CIType { get; set; }
		public string ParentId { get; set; }
		public string Pattern { get; set; }
		public int Page { get; set; }
		public int? ResultPerPage { get; set; }

		/// <summary>
		/// Two null strings, or two null ResultPerPage values, count as equal; string comparison is
		/// ordinal and case-sensitive.
		/// </summary>
		public bool Equals(CIQueryParameters other) {
			return other != null && 
				string.Equals(CIType, other.CIType) &&
				string.Equals(ParentId, other.ParentId) && 
				string.Equals(Pattern, other.Pattern) && 
				Page.Equals(other.Page) && 
				ResultPerPage.Equals(other.ResultPerPage);
		}
	}
}
