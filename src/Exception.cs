/*
 * Defines an exception hierarchy rooted at EltadorException, so one catch clause for that type
 * covers acquisition-thread, video-mode and low-speed failures alike.
 */
using System;

namespace DalraVex {
	/// <summary>
	/// Class representing an exception raised by DalraVex.
	/// </summary>
	public class EltadorException : Exception {
		public EltadorException(string message) : base(message) {}

		/// <summary>
		/// Turns a status that a native method returned into the matching exception.
		/// </summary>
		internal static void Check(int status) {
			string message = CDalraVex.Status.Message;
			switch (status) {
				case CDalraVex.Status.Ok: return;
				case CDalraVex.Status.VideoMode: throw new VideoModeException(message);
				case CDalraVex.Status.LowSpeed: throw new LowSpeedException(message);
				case CDalraVex.Status.AcqThread: throw new AcqThreadException(message);
				default: throw new EltadorException(message);
				}
			}
		}
	/// <summary>
	/// Exceptions raised due to thread failures.
	/// </summary>
	public class AcqThreadException : EltadorException {
		public AcqThreadException(string message) : base(message) {}
		}
	/// <summary>
	/// This exception is thrown if the given video mode parameter are invalid.
	/// </summary>
	public class VideoModeException : EltadorException {
		public VideoModeException(string message) : base(message) {}
		
		/// <summary>
		/// The parameterless form supplies a fixed default message, so throw sites need no text of
		/// their own.
		/// </summary>
		public VideoModeException() : base("Invalid video mode parameters") {}
		}
	/// <summary>
	/// Exception that gets thrown if the camera does not support SuperSpeed.
	/// </summary>
	public class LowSpeedException : EltadorException {
		public LowSpeedException(string message) : base(message) {}

		/// <summary>
		/// As with VideoModeException, the default message is used when no detail is given.
		/// </summary>
		public LowSpeedException() : base("SuperSpeed unavailable.") {}
		}
	}
