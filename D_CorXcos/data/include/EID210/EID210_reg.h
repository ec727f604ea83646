/* Stand-in for the EID210 board's register header (the board kit is not available). */
#ifndef EID210_REG_H
#define EID210_REG_H
#endif
