/*
 * Checks an activation code against an installation identifier and, when they match, stores
 * licence settings in Configuracion. vinst logs both inputs and derives a gate value from the
 * configured CUIT. If that value passes a bound, it splits the activation code into fields,
 * unmasks them with a CUIT-dependent mask and recomputes a check value; only a matching check with
 * a large enough version writes the settings. vinst then returns the result of comparing get_ac's
 * output for the identifier with a field from the code, or with an error constant. get_ac, ntsis,
 * ExtractCheckPart and ComputeCheckValue all rely on DecodeSerial, which throws on input failing
 * its shape test and rebuilds the serial from four numeric segments.
 */
using System;
using System.Globalization;
using Support;


public static partial class Utils
{
	public static bool vinst(string ci, string ca)
	{
		loguearActivacion(ResourceStrings.GetString(26013));

		loguearActivacion(PagerCache.FormatText(ResourceStrings.GetString(26066), ci));

		loguearActivacion(PagerCache.FormatText(ResourceStrings.GetString(26131), ca));

		// num starts as a fallback result. The main path replaces it with a parsed field, and a
		// failure replaces it with an error constant. Its text form is what get_ac's output must
		// equal at the end.
		int num = IntConstants.Get(4360);

		try
		{
			long cuit = Configuracion.Parametros.Cuit;
			string text = LongFormatter.FormatCuit(ref cuit);
			int num2 = IntConstants.Get(4364);
			// Derives num2 from part of the formatted CUIT; num2 gates the whole check below and
			// sets the mask num3.
			SharedHolder136.Invoke(FileNameSlicer.Invoke(text, StaticHolder124.Invoke(text) - IntConstants.Get(4368)), ref num2);

			loguearActivacion(PagerCache.FormatText(ResourceStrings.GetString(26194), text));
			loguearActivacion(PagerCache.FormatText(ResourceStrings.GetString(26253), StaticHolder10.Invoke(ref num2)));

			// If num2 does not exceed this bound, nothing is parsed and num keeps its initial
			// value, so the final comparison uses that fallback.
			if (num2 > IntConstants.Get(4372))
			{
				int num3 = IntConstants.Get(4376);
				// num3 depends on the CUIT and masks the code's fields by subtraction or addition,
				// so the same activation code yields different values under a different CUIT.
				num3 -= num2 * IntConstants.Get(4380);

				loguearActivacion(PagerCache.FormatText(ResourceStrings.GetString(26314), StaticHolder10.Invoke(ref num3)));

				char[] separators = CharArrayAllocator.NewCharArray(IntConstants.Get(4384));
				separators[IntConstants.Get(4388)] = (char)IntConstants.Get(4392);
				// Splits the activation code on a single separator character; a missing field
				// index throws and lands in the catch below.
				string[] array = InstanceHolder0333.Invoke(ca, separators);

				// This field becomes the value that get_ac's output is compared against at the
				// end.
				num = ValueHolder072.Invoke(array[IntConstants.Get(4396)], (NumberStyles)IntConstants.Get(4400));

				loguearActivacion(PagerCache.FormatText(ResourceStrings.GetString(26363), StaticHolder10.Invoke(ref num)));

				// num4, num5 and num6 unmask three more fields. num4 later feeds the digit sums
				// and the activation date, num5 the feature string, and num6 the CME value, the
				// check value and the version offset.
				int num4 = num3 - ValueHolder072.Invoke(array[IntConstants.Get(4404)], (NumberStyles)IntConstants.Get(4408));
				int num5 = num3 - ValueHolder072.Invoke(array[IntConstants.Get(4412)], (NumberStyles)IntConstants.Get(4416));
				string m_string = StaticHolder10.Invoke(ref num5);
				int num6 = ValueHolder072.Invoke(array[IntConstants.Get(4420)], (NumberStyles)IntConstants.Get(4424)) + num3;
				int mfact = IntConstants.Get(4428);
				bool flag2 = IntConstants.Get(4432) != 0;
				// m_string's numeric value decides the layout. Above the bound, one slice becomes
				// mfact and another slice, compared with a fixed marker, sets the update flag.
				// Otherwise the whole string is compared with that marker and mfact keeps its
				// default.
				if (MessageCache.Invoke(m_string) > IntConstants.Get(4436))
				{
					mfact = MessageCache.Invoke(MyExtensions.SubstringPHP(m_string, IntConstants.Get(4440), StaticHolder124.Invoke(m_string) - IntConstants.Get(4444)));
					if (InstanceHolder101.AreEqual(MyExtensions.SubstringPHP(m_string, StaticHolder124.Invoke(m_string) - IntConstants.Get(4448), IntConstants.Get(4452)), ResourceStrings.GetString(24927)))
					{
						flag2 = IntConstants.Get(4456) != 0;
					}
				}
				else if (InstanceHolder101.AreEqual(m_string, ResourceStrings.GetString(24927)))
				{
					flag2 = IntConstants.Get(4460) != 0;
				}

				// cme and num7 are each a constant minus a slice of num6's digits; num7 is the
				// check value that the recomputed num9 must equal.
				int cme = IntConstants.Get(4464) - MessageCache.Invoke(MyExtensions.SubstringPHP(StaticHolder10.Invoke(ref num6), IntConstants.Get(4468), IntConstants.Get(4472)));
				int num7 = IntConstants.Get(4476) - MessageCache.Invoke(MyExtensions.SubstringPHP(StaticHolder10.Invoke(ref num6), IntConstants.Get(4480), IntConstants.Get(4484)));

				loguearActivacion(PagerCache.FormatText(ResourceStrings.GetString(26480), StaticHolder10.Invoke(ref num7)));

				// num8 adds two slices of num4's digits to mfact, so the check covers both the
				// date field and the feature value.
				int num8 = MessageCache.Invoke(MyExtensions.SubstringPHP(StaticHolder10.Invoke(ref num4), IntConstants.Get(4488), IntConstants.Get(4492))) + MessageCache.Invoke(MyExtensions.SubstringPHP(StaticHolder10.Invoke(ref num4), IntConstants.Get(4496), IntConstants.Get(4500)));
				num8 += mfact;

				loguearActivacion(PagerCache.FormatText(ResourceStrings.GetString(26603), StaticHolder10.Invoke(ref num8)));

				int num9 = IntConstants.Get(4504);
				// Each pass lowers num8 by a fixed step and raises num9 until num8 is no longer
				// above its bound; a larger num8 gives more passes.
				for (; num8 > IntConstants.Get(4516); num8 -= IntConstants.Get(4512))
				{
					num9 += IntConstants.Get(4508);
				}
				// The update flag adds one of two amounts, so changing that flag in the code
				// alters the check result.
				if (flag2)
				{
					num9 += IntConstants.Get(4520);
				}
				else
				{
					num9 += IntConstants.Get(4524);
				}
				if (num9 < IntConstants.Get(4528))
				{
					num9 += IntConstants.Get(4532);
				}
				// An oversized num9 is cut down to a slice of its own digits before the final
				// step.
				if (num9 > IntConstants.Get(4536))
				{
					num9 = MessageCache.Invoke(MyExtensions.SubstringPHP(StaticHolder10.Invoke(ref num9), IntConstants.Get(4540), IntConstants.Get(4544)));
				}
				int num10 = MessageCache.Invoke(MyExtensions.SubstringPHP(StaticHolder10.Invoke(ref num9), IntConstants.Get(4548), IntConstants.Get(4552)));
				int num11 = MessageCache.Invoke(MyExtensions.SubstringPHP(StaticHolder10.Invoke(ref num9), IntConstants.Get(4556), IntConstants.Get(4560)));
				// num9 becomes the absolute difference of two digit slices, e.g. slices 3 and 7
				// give 4 in either order.
				if (num10 > num11)
				{
					num9 = num10 - num11;
				}
				else
				{
					num9 = num11 - num10;
				}
				// version is a constant minus num9 and a slice of num6, so it only comes out as
				// intended when num9 has the expected value.
				int version = IntConstants.Get(4564) - num9 - MessageCache.Invoke(MyExtensions.SubstringPHP(StaticHolder10.Invoke(ref num6), IntConstants.Get(4568), IntConstants.Get(4572)));

				loguearActivacion(PagerCache.FormatText(ResourceStrings.GetString(26664), StaticHolder10.Invoke(ref num9)));
				loguearActivacion(PagerCache.FormatText(ResourceStrings.GetString(26733), StaticHolder10.Invoke(ref version)));

				// Settings are written only when the check matches and the version exceeds the
				// bound. Otherwise num is set to an error value, and the final comparison is made
				// against it instead.
				if (num9 == num7 && version > IntConstants.Get(4576))
				{
					Configuracion.RecibeUpdates = flag2;
					Configuracion.version_base_licencia = version;
					Configuracion.MFact = mfact;
					Configuracion.CME = (short)cme;
					// The activation date is parsed from num4's text with a fixed format string.
					Configuracion.ACTDate = InstanceHolder1157.ParseDate(StaticHolder10.Invoke(ref num4), ResourceStrings.GetString(26836), SharedHolder52.Invoke());
				}
				else
				{
					num = IntConstants.Get(4580);
				}
			}
		}
		catch
		{
			// An exception from a short field list, a failed parse or a bad slice replaces num
			// with another error value. Settings assigned before a failing date parse stay
			// written.
			num = IntConstants.Get(4584);
		}

		var valor = ci;
		DateTime? ult_ver = default;
		// ult_ver is reset and passed as get_ac's date argument, with fixed constants for the
		// remaining options.
		NullableDateTimeReset.Reset(ref ult_ver);
		bool flag5;

		// Compares get_ac's text for ci with num's text; the two branches choose constant flags as
		// the result.
		if (InstanceHolder101.AreEqual(get_ac(valor, ult_ver, IntConstants.Get(4588), IntConstants.Get(4592) != 0, IntConstants.Get(4596), IntConstants.Get(4600)), StaticHolder10.Invoke(ref num)))
		{
			flag5 = IntConstants.Get(4604) != 0;

		}
		else
		{
			flag5 = IntConstants.Get(4608) != 0;

		}

		return flag5;
	}

	public static string get_ac(string t, DateTime? af = null, int mxf = 0, bool ru = false, int vb = 0, int errn = 1)
	{
		// num fixes the target size of the returned code, after being lowered by a value taken
		// from the check part.
		int num = IntConstants.Get(4612);
		string text = string.Empty;

		try
		{
			string text2 = Utils.ntsis(t);
			string text3 = Utils.ExtractCheckPart(t);

			string text4 = Utils.ComputeCheckValue(t, text3);

			int num3 = IntConstants.Get(4616);
			int num4 = IntConstants.Get(4620);
			int num5 = IntConstants.Get(4624);
			// num3 and num4 are read from two slices of the raw identifier, and num5 from a slice
			// of the check part; each is then lowered by its own constant.
			SharedHolder136.Invoke(ShipmentRegistry.Invoke(t, IntConstants.Get(4628), IntConstants.Get(4632)), ref num3);
			SharedHolder136.Invoke(ShipmentRegistry.Invoke(t, IntConstants.Get(4636), IntConstants.Get(4640)), ref num4);
			SharedHolder136.Invoke(LocaleRegistry.Invoke(LocaleRegistry.Invoke(text3, IntConstants.Get(4644), IntConstants.Get(4648)), StaticHolder124.Invoke(text3) - IntConstants.Get(4652), IntConstants.Get(4656)), ref num5);
			num3 -= IntConstants.Get(4660);
			num4 -= IntConstants.Get(4664);
			num5 -= IntConstants.Get(4668);

			// num6 combines the three. Values under the bound are scaled, and a zero result is
			// replaced by a constant plus num4.
			int num6 = num3 + num5 - num4;
			if (num6 < IntConstants.Get(4672))
			{
				num6 *= IntConstants.Get(4676);
			}
			if (num6 == 0)
			{
				num6 = IntConstants.Get(4680) + num4;
			}

			num -= MessageCache.Invoke(FileNameSlicer.Invoke(text3, StaticHolder124.Invoke(text3) - IntConstants.Get(4684))) * IntConstants.Get(4688);
			int num8 = StaticHolder124.Invoke(StaticHolder10.Invoke(ref num));

			// The text of num6 is sliced when larger than num8 and padded with a fixed character
			// when smaller. If it then passes the marker test, it is sliced once more.
			text = StaticHolder10.Invoke(ref num6);
			if (StaticHolder124.Invoke(text) > num8)
			{
				text = FileNameSlicer.Invoke(text, StaticHolder124.Invoke(text) - num8);
			}

			if (StaticHolder124.Invoke(text) < num8)
			{
				text = InstanceHolder1185.Invoke(text, num8, (char)IntConstants.Get(4692));
			}

			if (SharedHolder1012.Invoke(text, ResourceStrings.GetString(1915)))
			{
				text = FileNameSlicer.Invoke(text, IntConstants.Get(4696));
			}

			loguearActivacion(PagerCache.FormatText(ResourceStrings.GetString(26853), text));

			return text;
		}
		catch
		{
			// On failure the caller gets whatever text held, the empty string if nothing was
			// assigned yet, and vinst compares that.
			return text;
		}
	}


	public static string ntsis(string t)
	{
		// Returns one fixed slice of the decoded serial; ExtractCheckPart below takes a different
		// slice of the same decoding.
		return ShipmentRegistry.Invoke(DecodeSerial(t), IntConstants.Get(4700), IntConstants.Get(4704));
	}

	public static string ExtractCheckPart(string t)
	{
		return ShipmentRegistry.Invoke(DecodeSerial(t), IntConstants.Get(4708), IntConstants.Get(4712));
	}

	public static string ComputeCheckValue(string ins, string c_string)
	{
		string data = DecodeSerial(ins);

		// The check value is a constant minus a slice of the check part, minus a slice of the
		// decoded serial.
		int num2 = IntConstants.Get(4716) - MessageCache.Invoke(ShipmentRegistry.Invoke(c_string, IntConstants.Get(4720), IntConstants.Get(4724)));
		int num3 = MessageCache.Invoke(ShipmentRegistry.Invoke(data, IntConstants.Get(4728), IntConstants.Get(4732)));
		num2 -= num3;

		return StaticHolder10.Invoke(ref num2);
	}

	public static string DecodeSerial(string ssn)
	{
		// Input failing this test throws, and get_ac's catch turns that into its fallback text.
		if (!InstanceHolder0753.Invoke(StaticHolder124.Invoke(ssn), IntConstants.Get(4736)))
		{
			throw StaticHolder25.Invoke(ResourceStrings.GetString(26946));
		}
		int num = IntConstants.Get(4740);
		// Four fixed slices are each subtracted from num, then padded to fixed widths with a fill
		// character before the four results are combined.
		string text = ShipmentRegistry.Invoke(ssn, IntConstants.Get(4744), IntConstants.Get(4748));
		string text2 = ShipmentRegistry.Invoke(ssn, IntConstants.Get(4752), IntConstants.Get(4756));
		string text3 = ShipmentRegistry.Invoke(ssn, IntConstants.Get(4760), IntConstants.Get(4764));
		string text4 = ShipmentRegistry.Invoke(ssn, IntConstants.Get(4768), IntConstants.Get(4772));
		int value = num - MessageCache.Invoke(text);
		string text5 = StaticHolder10.Invoke(ref value);
		value = num - MessageCache.Invoke(text2);
		string text6 = StaticHolder10.Invoke(ref value);
		value = num - MessageCache.Invoke(text3);
		string text7 = StaticHolder10.Invoke(ref value);
		value = num - MessageCache.Invoke(text4);
		string text8 = StaticHolder10.Invoke(ref value);
		text5 = InstanceHolder1185.Invoke(text5, IntConstants.Get(4776), (char)IntConstants.Get(4780));
		text6 = InstanceHolder1185.Invoke(text6, IntConstants.Get(4784), (char)IntConstants.Get(4788));
		text7 = InstanceHolder1185.Invoke(text7, IntConstants.Get(4792), (char)IntConstants.Get(4796));
		text8 = InstanceHolder1185.Invoke(text8, IntConstants.Get(4800), (char)IntConstants.Get(4804));
		return InstanceHolder0475.Invoke(text5, text6, text7, text8);
	}
	/// <summary>
	/// Obtiene el identificador de hardware del equipo.
	/// </summary>
	/// <param name="advanced">true, utiliza un métod que toma más datos del hardware, pero es mas lento en la obtención del hw id.</param>
	/// <returns>Hardware único del equipo.</returns>
	public static string GetHardwareId(bool advanced = true)
	{
		// A new UHWID is created on each call; no identifier is kept between calls here.
		UHWID uHWID = new UHWID();
		string result;
		if (advanced)
		{
			result = uHWID.AdvancedUID;
		}
		else
		{
			result = uHWID.SimpleUID;
		}
		return result;
	}
}
