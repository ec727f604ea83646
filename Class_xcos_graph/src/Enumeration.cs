/*
 * Enumerations shared across the graph code: parameter kinds, compiler targets, block colours with
 * explicit numeric codes, link kinds, pin kinds and modes.
 */
namespace Class_xcos_graph
{
    public enum type_par { undef, rpar, ipar, an, bn };

    public enum type_comp { NULL, M68KGCC, MBGCC, ARMGCC };

    public enum color_block
    {
        black = 0,
        blue = 9,
        green = 5,
        magenta = 13,
        red = 10,
        withe = 7,
        yellow = 14
    }
    public enum type_liaison { undef, ev, calcul };

    public enum type_pin { NULL, IN_F, OUT_F, INPUT_F, OUTPUT_F, INPUT_E, OUTPUT_E, IN_E, OUT_E }

    enum mode_dcca { AUCUN = 0, SERVO = 1, REGUL = 2, CCA = 3 };
}
