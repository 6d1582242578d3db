/*
 * Implements IColorCalculatorDataAccess with an empty class body, adding no behavior of its own.
 */
using MITEVEX.LANNERO.DataAccess.DataProvider;
using MITEVEX.LANNERO.Domain.Color;
using MITEVEX.LANNERO.Domain.Formula;
using MITEVEX.LANNERO.DataAccess;
using MITEVEX.LANNERO.Common;

namespace MITEVEX.LANNERO.DataAccess
{
	public class ColorCalculatorDataAccess : IColorCalculatorDataAccess
	{
	}
}
