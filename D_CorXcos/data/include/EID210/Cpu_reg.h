/* Stand-in for the EID210 board's CPU register header (the board kit is not available). */
#ifndef CPU_REG_H
#define CPU_REG_H
#endif
