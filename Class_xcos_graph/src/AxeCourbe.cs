namespace Class_xcos_graph
{
    /*
     * Contient les infos d'un axe
     * 
     * nom & unite
     */
    public class AxeCourbe
    {
        /// <summary>
        /// Plain name and unit of one axis, both empty by default.
        /// </summary>
        public string nom;
        public string unite;
        public AxeCourbe()
        {
            nom = "";
            unite = "";
        }
    }
}
