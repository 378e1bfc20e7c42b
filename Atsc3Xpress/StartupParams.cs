/*
 * Parses command-line arguments of the form Name or Name:value into static flags and file names
 * that Program reads once parsing is done. Parsing stops at the first empty argument or unknown
 * name, and a message then reports that the remaining arguments were ignored; options parsed
 * before that point stay in effect. The values are static and never reset, so a second call only
 * adds to what an earlier call set.
 */
using System;
using System.Windows.Forms;

namespace Atsc3Xpress
{
	/// <summary>
	/// Parses and holds the command line options of the application.
	/// </summary>
	public class StartupParams
	{
		/// <summary>
		/// Names are matched without regard to case; help and h show the same usage text.
		/// </summary>
		public enum Commands
		{
			help, h, ConvertToXml, ConvertFromXml, AutoStart, StopGeneration, WriteToFile
		}


		private static bool _autoStart = false;
		public static bool AutoStart
		{
			get
			{
				return _autoStart;
			}
		}

		private static bool _stopGeneration = false;
		public static bool StopGeneration
		{
			get
			{
				return _stopGeneration;
			}
		}

		private static string _convertToXmlFile = "";
		public static string ConvertToXmlFile
		{
			get
			{
				return _convertToXmlFile;
			}
		}

		private static string _convertFromXmlFile = "";
		public static string ConvertFromXmlFile
		{
			get
			{
				return _convertFromXmlFile;
			}
		}

		private static bool _writeToFile = false;
		public static bool WriteToFile
		{
			get
			{
				return _writeToFile;
			}
		}

		/// <summary>
		/// Always returns true in this code, even after showing the illegal-parameters message.
		/// </summary>
		public static bool ParseStartUpParams( string [] _args)
		{
			if ( _args.Length == 0 )
				return true;

			int mainIndex = 0;
			while ( ( mainIndex < _args.Length ) && ( _args[ mainIndex ] != "" ) )
			{
				// Splitting at the first colon only keeps later colons in the value, so
				// "ConvertToXml:C:\p.atxp" gives the file name "C:\p.atxp".
				string[] commandArgs = _args[ mainIndex ].Split( ":".ToCharArray(), 2 );

				if ( commandArgs.Length > 2 )
				{
					break;
				}

				// Enum.TryParse ignores case, so the upper-casing does not matter; an unknown option
				// name stops parsing, and the illegal-parameters message below is shown.
				Commands command;
				// Enum.TryParse also accepts numbers, so "3" selects ConvertFromXml and an
				// undefined number such as "99" parses but matches no case and is ignored.
				if ( !Enum.TryParse( commandArgs[0].Trim().ToUpper(), true, out command ) )
				{
					break;
				}
				switch ( command )
				{
					case Commands.help:
						MessageBox.Show( @"Usage: Atsc3 [OPTION]

Options :
""AutoStart"" -> Immediately start generation of the currently loaded project.
""StopGeneration"" -> Immediately stop generation
""ConvertToXml""  -> Convert current project gui dialog settings to xml and save it in the user selected *.atxp file format
""ConvertFromXml"" -> Update current project gui dialog settings from the user selected existing *.adxp file", "Atsc3 Help", MessageBoxButtons.OK, MessageBoxIcon.Information );
						break;
					case Commands.h:
						MessageBox.Show( @"Usage: Atsc3 [OPTION]

Options :
""AutoStart"" -> Immediately start generation of the currently loaded project.
""StopGeneration"" -> Immediately stop generation
""ConvertToXml""  -> Convert current project gui dialog settings to xml and save it in the user selected *.atxp file format
""ConvertFromXml"" -> Update current project gui dialog settings from the user selected existing *.adxp file", "Atsc3 Help", MessageBoxButtons.OK, MessageBoxIcon.Information );
						break;
					case Commands.AutoStart:
						_autoStart = true;
						break;
					case Commands.StopGeneration:
						_stopGeneration = true;
						break;
					case Commands.ConvertToXml:
						// A bare ConvertToXml with no value leaves the file name empty, so Program
						// does not run the conversion.
						if ( commandArgs.Length == 2 )
						{
							_convertToXmlFile = commandArgs[1];
						}
						break;
					case Commands.ConvertFromXml:
						if ( commandArgs.Length == 2 )
						{
							_convertFromXmlFile = commandArgs[1];
						}
						break;
					case Commands.WriteToFile:
						_writeToFile = true;
						break;
				}
				mainIndex++;
			}
			if ( mainIndex < _args.Length )
			{
				MessageBox.Show( "Illegal Atsc3 startup commandline parameters entered, starting the app without using the entered option parameters\n", "Atsc3 usage info" );
			}
			return true;
		}

	}
}
