/*
 * Formats numbers and durations into short display strings and shows a generic popup through the
 * UI context. FormatNumber scales values by powers of 1000 and appends a letter suffix. The time
 * formatters choose a layout from the largest non-zero unit, or from the units selected with
 * TimeFlags.
 */
using System;
using System.Collections.Generic;

public static class UIUtils
{
	/// <summary>
	/// Each unit has its own bit, so units can be combined, e.g. Hours | Minutes.
	/// </summary>
	[Flags]
	public enum TimeFlags
	{
		Days = 0x01,
		Hours = 0x02,
		Minutes = 0x04,
		Seconds = 0x08,
	}

	/// <summary>
	/// Keyed by the power of 1000; magnitudes past the last entry fall back to generated two-letter
	/// suffixes.
	/// </summary>
	private static readonly Dictionary<int, string> predefinedSuffixes =
		new Dictionary<int, string> {{0, string.Empty}, {1, "K"}, {2, "M"}, {3, "B"}, {4, "T"}};

	private static readonly int charA = Convert.ToInt32('a');

	public static string FormatNumber(Double value)
	{
		if (value < 1)
		{
			return string.Format("{0:0.00}", value);
		}

		// The cast truncates the logarithm, so 1,234,567 gives mag 2 and adjValue 1.234567.
		Int32 mag = (Int32)Math.Log(value, 1000);
		Double divisor = 1000.0d;
		Double adjValue = value / Math.Pow(divisor, mag);
		string suffix;
		if (mag < predefinedSuffixes.Count)
		{
			suffix = predefinedSuffixes[mag];
		}
		else
		{
			// Past T, suffixes count up from aa: mag 5 gives aa, mag 6 gives ab, and mag 31 gives
			// ba.
			int suffixDelta = mag - predefinedSuffixes.Count;
			int numberSuffixPos = suffixDelta % 26;
			int letterSuffixPos = suffixDelta / 26;
			suffix = Convert.ToChar(letterSuffixPos + charA).ToString() +
					 Convert.ToChar(numberSuffixPos + charA).ToString();
		}

		// Truncates rather than rounds to two decimals: 1.234567 becomes 1.23, giving 1.23M, and
		// 1.999 becomes 1.99.
		Double finalValue = Math.Floor(adjValue * 100) / 100;
		return finalValue.ToString("0.##") + suffix;
	}

	public static string FormatTime(float seconds)
	{
		return FormatTimeFull(TimeSpan.FromSeconds(seconds));
	}

	public static string FormatTimeFull(TimeSpan timeSpan)
	{
		string formattedTime = string.Empty;
		// The layout depends on the largest non-zero unit, lower units are dropped, and each part
		// ends with a space. For example, 90061 seconds gives 1d 1h 01m and 307 seconds gives 05m
		// 07s.
		if (timeSpan.Days > 0)
		{
			formattedTime += string.Format("{0:D1}d ", timeSpan.Days);
			formattedTime += string.Format("{0:D1}h ", timeSpan.Hours);
			formattedTime += string.Format("{0:D2}m ", timeSpan.Minutes);
		}
		else if (timeSpan.Hours > 0)
		{
			formattedTime += string.Format("{0:D1}h ", timeSpan.Hours);
			formattedTime += string.Format("{0:D2}m ", timeSpan.Minutes);
		}
		else
		{
			formattedTime += string.Format("{0:D2}m ", timeSpan.Minutes);
			formattedTime += string.Format("{0:D2}s ", timeSpan.Seconds);
		}

		return formattedTime;
	}


	public static string FormatTime(TimeSpan timeSpan)
	{
		string formattedTime = string.Empty;
		// An hour or more picks the long layout; days are folded into the hour count.
		if (timeSpan.TotalHours >= 1)
		{
			// Example: 1 day 2 h 3 m 4 s gives 26:03:04, while 3 m 4 s (under an hour) gives
			// 03:04.
			formattedTime += string.Format("{0:D1}:", (timeSpan.Days * 24) + timeSpan.Hours);
			formattedTime += string.Format("{0:D2}:", timeSpan.Minutes);
			formattedTime += string.Format("{0:D2}", timeSpan.Seconds);
		}
		else
		{
			formattedTime += string.Format("{0:D2}:", timeSpan.Minutes);
			formattedTime += string.Format("{0:D2}", timeSpan.Seconds);
		}

		return formattedTime;
	}

	public static string FormatTimeLite(TimeSpan timeSpan)
	{
		string formattedTime = string.Empty;
		// Only the Hours component is read, so days are neither shown nor folded in: 1 day 2 h 5 m
		// gives 2h05m.
		if (timeSpan.Hours > 0)
		{
			formattedTime += string.Format("{0:D1}h", timeSpan.Hours);
			formattedTime += string.Format("{0:D2}m", timeSpan.Minutes);
		}
		else
		{
			formattedTime += string.Format("{0:D2}m", timeSpan.Minutes);
		}

		return formattedTime;
	}

	public static string FormatTimeLiteWithDay(TimeSpan timeSpan)
	{
		string formattedTime = string.Empty;
		// Same layouts as FormatTimeFull but without spaces or seconds, e.g. 1d2h05m.
		if (timeSpan.Days > 0)
		{
			formattedTime += string.Format("{0:D1}d", timeSpan.Days);
			formattedTime += string.Format("{0:D1}h", timeSpan.Hours);
			formattedTime += string.Format("{0:D2}m", timeSpan.Minutes);
		}
		else if (timeSpan.Hours > 0)
		{
			formattedTime += string.Format("{0:D1}h", timeSpan.Hours);
			formattedTime += string.Format("{0:D2}m", timeSpan.Minutes);
		}
		else
		{
			formattedTime += string.Format("{0:D2}m", timeSpan.Minutes);
		}

		return formattedTime;
	}

	public static string FormatTimee(TimeSpan timeSpan, TimeFlags flags = TimeFlags.Days | TimeFlags.Hours | TimeFlags.Minutes)
	{
		string formattedTime = string.Empty;

		bool showDays = (flags & TimeFlags.Days) == TimeFlags.Days;
		bool showHours = (flags & TimeFlags.Hours) == TimeFlags.Hours;
		bool showMinutes = (flags & TimeFlags.Minutes) == TimeFlags.Minutes;
		bool showSeconds = (flags & TimeFlags.Seconds) == TimeFlags.Seconds;

		int days = timeSpan.Days;
		// A hidden unit folds into the next smaller one. With Hours | Minutes, 1 day 2 h 3 m gives
		// 26h3m. With only Minutes, every larger unit ends up in the minute count.
		int hours = showDays ? timeSpan.Hours : days * 24 + timeSpan.Hours;
		int minutes = showHours ? timeSpan.Minutes : hours * 60 + timeSpan.Minutes;
		int seconds = showMinutes ? timeSpan.Seconds : minutes * 60 + timeSpan.Seconds;

		if (showDays)
		{
			formattedTime += string.Format("{0:D1}d", days);
		}
		if (showHours)
		{
			formattedTime += string.Format("{0:D1}h", hours);
		}
		if (showMinutes)
		{
			formattedTime += string.Format("{0:D1}m", minutes);
		}
		if (showSeconds)
		{
			formattedTime += string.Format("{0:D1}s", seconds);
		}

		return formattedTime;
	}

	public static void ShowGenericPopup(string title, string description, string buttonText = "OK", Action onClose = null)
	{
		// show popup
		UiContext uiContext = Contexts.sharedInstance.ui;
		// The existing popup data is removed first, so the newest call replaces any earlier text
		// and callback.
		if (uiContext.hasGenericPopup)
		{
			uiContext.RemoveGenericPopup();
		}

		uiContext.SetGenericPopup(title, description, buttonText, onClose);

		// Presenting the menu is deferred by two frames, after the popup data is already stored in
		// the UI context.
		Util.CallFrameDelayed(2, () =>
		{
			Main.Instance.menuManager.Present<BrataRen.MenuSystem.GenericPopup>();
		});
	}
}
