/*
 * Implements IParamCCA with a numeric range given as decimal minimum, maximum and step, all 0
 * until set. The tabValeur member of the interface returns null and ignores assignment.
 */
using System.Xml.Serialization;

namespace Class_xcos_graph.cible
{
    /// <summary>
    /// Classe de gestion du paramètre
    /// Parametre réel non quatifié
    /// </summary>
    public class ParamPlageCCA : IParamCCA
    {
        decimal _min;
        decimal _max;
        decimal _pas;


        public ParamPlageCCA()
        {
            _min = 0;
            _max = 0;
            _pas = 0;
        }

        public string[] tabValeur
        {
            get
            {
                // No list of values exists for a range, so callers get null here and must read
                // Min, Max and pas instead.
                return null;
            }
            set
            {
            }
        }

        public decimal Min
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
            }
        }

        public decimal Max
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
            }
        }

        public decimal pas
        {
            get
            {
                return _pas;
            }
            set
            {
                _pas = value;
            }
        }
    }
}
