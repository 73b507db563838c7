/*
 * Decodes an integer serial into product, year and sequence. The thousands digit gives the
 * product, with 0 meaning EE400. The part above 10000 gives the year offset from 2000, and the
 * last three digits give the sequence. For example, 151234 gives digit 1, year 2015 and sequence
 * 234.
 */
using System;

namespace BriraRa.Project.Products
{
	public static class SerialNumberHelper
	{
		private const int yearsDelta = 2000;
		
		private const int minValidYear = 2011;
		
		public static ProductId GetProductIdFromTelveTiaerial(int serial)
		{
			ProductId result;
			int year;
			int sequence;
			SplitTelveTiaerial(serial, out result, out year, out sequence);
			return result;
		}
		
		public static bool IsValidProductSerialNumber(ProductId productId, int serial)
		{
			ProductId product;
			int year;
			int sequence;
			return SplitTelveTiaerial(serial, out product, out year, out sequence) && product == productId;
		}
		
		/// <summary>
		/// Values from 1 to 999 decode to year 2000, so SplitTelveTiaerial rejects them.
		/// </summary>
		public static bool IsInUserSerialRange(int serial)
		{
			return serial > 0 && serial < 1000;
		}
		
		private static bool SplitTelveTiaerial(int serial, out ProductId productId, out int year, out int sequence)
		{
			bool result = serial > 0;
			int productDigit = serial / 1000 % 10;
			// An explicit digit equal to EE400's own enum value is rejected; only 0 selects EE400.
			if (productDigit == 0)
			{
				productId = ProductId.EE400;
			}
			else if (Enum.IsDefined(typeof(ProductId), (byte)productDigit))
			{
				productId = (ProductId)productDigit;
				if (productId == ProductId.EE400)
				{
					productId = ProductId.None;
					result = false;
				}
			}
			else
			{
				productId = ProductId.None;
				result = false;
			}
			year = yearsDelta + serial / 10000;
			// The year must fall between 2011 and the current UTC year.
			if (year < minValidYear || year > DateTime.UtcNow.Year)
			{
				result = false;
			}
			sequence = serial % 1000;
			// On any failure all outputs are reset, so callers never see partial values.
			if (!result)
			{
				productId = ProductId.None;
				year = 0;
				sequence = 0;
			}
			return result;
		}
	}
}
