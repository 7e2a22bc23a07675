/*
 * Holds a header string, a tool short and full name and a UseMA3F flag, set through properties or
 * the four-argument constructor.
 */
using System;

namespace FLACalculator
{
	public class LogFileType
	{
		public string Header { get; set; }
		public string ToolName { get; set; }
		public string ToolFullName { get; set; }
		public Boolean UseMA3F { get; set; }

		public LogFileType() { }
		public LogFileType(string header, string toolName, string toolFullName, Boolean useMA3F)
		{
			this.Header = header;
			this.ToolName = toolName;
			this.ToolFullName = toolFullName;
			this.UseMA3F = useMA3F;
		}

		/// <summary>
		/// Setting properties on the returned copy leaves this instance untouched.
		/// </summary>
		public LogFileType Copy()
		{
			return new LogFileType() { Header = Header, ToolName = ToolName, ToolFullName = ToolFullName, UseMA3F = UseMA3F };
		}
	}
}
