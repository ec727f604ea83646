// Interpolation (Interpolation) : points BLK_X, BLK_Y ; interpolation lineaire entre
// deux points, prolongee par le premier ou le dernier segment
//DEFINE
#define BLK_N // TAILLE
//END_SEC
//CONSTANT
const long BLK_X[BLK_N]={tab_x(:)};
const long BLK_Y[BLK_N]={tab_y(:)};
//END_SEC
//variable_locale_block
long BLKu;
int BLKi;
//END_SEC
//Calcul_Block
BLKu=pin_1;
for(BLKi=1;BLKi<BLK_N-1&&BLKu>BLK_X[BLKi];BLKi++){}
pout_1=BLK_Y[BLKi-1]+((BLK_Y[BLKi]-BLK_Y[BLKi-1])*(BLKu-BLK_X[BLKi-1]))/(BLK_X[BLKi]-BLK_X[BLKi-1]);
//END_SEC
