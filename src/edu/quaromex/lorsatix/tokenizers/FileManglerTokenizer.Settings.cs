using System;
using java.lang;
using java.util;

namespace edu.quaromex.lorsatix.tokenizers
{
	public partial class FileManglerTokenizer
	{
		/// <summary>
		/// Every mangler name that tokenize handles, in the order they run, each at 0 percent.
		/// </summary>
		[Serializable]
		internal sealed class ManglerSettingsMap : LinkedHashMap
		{
			internal ManglerSettingsMap(FileManglerTokenizer owner)
			{
				foreach (string name in new string[] { "summaryReduce", "splitToken", "changeToPunc", "changeToken", "changeToChar",
					"deleteWhiteSpace", "deleteChar", "deleteToken", "deleteSection", "deleteHead", "deleteTail" })
					put(name, Float.valueOf(0.0f));
			}
		}
	}
}
