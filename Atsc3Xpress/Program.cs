/*
 * Parses the command line, then either runs one command-line action and exits or opens the main
 * window; stop-generation is checked first, then convert-to-XML, then convert-from-XML, so only
 * the first set one runs.
 */
using System;
using System.Windows.Forms;

namespace Atsc3Xpress
{
	/// <summary>
	/// Application entry point.
	/// </summary>
	static class Program
	{
		[STAThread]
		static int Main( string[] args )
		{
			if ( !StartupParams.ParseStartUpParams( args ) )
			{
				return 0;
			}

			// Command line actions that run without the main window
			if ( StartupParams.StopGeneration )
			{
				MainForm.StopAtsc3Generation();
				return 0;
			}
			// An empty file name means the option was not given or had no value after the colon.
			if ( StartupParams.ConvertToXmlFile != "" )
			{
				MainForm.ConvertToDtapiXml( StartupParams.ConvertToXmlFile );
				return 0;
			}
			if ( StartupParams.ConvertFromXmlFile != "" )
			{
				MainForm.ConvertFromDtapiXml( StartupParams.ConvertFromXmlFile );
				return 0;
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault( false );
			Application.Run( new MainForm() );
			return 0;
		}
	}
}
