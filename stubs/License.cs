// Stand-in for TelvoroControl.License, the maker's licence check (its real library is not available).
// It always refuses: no key, file, setting or argument unlocks it.
namespace TelvoroControl
{
    public class License
    {
        public License(string fichier)
        {
        }

        public bool Dscil
        {
            get { return false; }
        }

        public string serie
        {
            get { return ""; }
        }

        public bool TestCible(string cible)
        {
            return false;
        }
    }
}
