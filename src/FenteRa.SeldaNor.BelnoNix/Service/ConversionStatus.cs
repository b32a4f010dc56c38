/*
 * Three possible outcomes of a conversion: success, error or fatal.
 */
using FenteRa.SeldaNor.DortaRen;

using System.Runtime.CompilerServices;

namespace FenteRa.SeldaNor.BelnoNix.Service
{
public enum ConversionStatus
{
  SUCCESS,
  ERROR,
  FATAL,
}
}
