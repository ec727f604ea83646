// Fonction de transfert discrete (FctZ) : coefficients a_ du denominateur et b_ du numerateur
// en puissances croissantes de z, a l'echelle BLK_D ;
// y(k)=(somme b_j.u(k-n+j) - somme(j<n) a_j.y(k-n+j))/a_n, n=BLK_NA-1
//DEFINE
#define BLK_NA // NB_COEF_A
#define BLK_NB // NB_COEF_B
#define BLK_D // DIV
//END_SEC
//CONSTANT
const long BLK_A[BLK_NA]={coef_A(:)};
const long BLK_B[BLK_NB]={coef_B(:)};
//END_SEC
//variable_locale_block
long BLKu[BLK_NA];
long BLKy[BLK_NA];
long BLKs;
int BLKi;
//END_SEC
//Init_Block
for(BLKi=0;BLKi<BLK_NA;BLKi++){BLKu[BLKi]=0;BLKy[BLKi]=0;}
//END_SEC
//Calcul_Block
for(BLKi=0;BLKi<BLK_NA-1;BLKi++){BLKu[BLKi]=BLKu[BLKi+1];BLKy[BLKi]=BLKy[BLKi+1];}
BLKu[BLK_NA-1]=pin_1;
BLKs=0;
for(BLKi=0;BLKi<BLK_NB;BLKi++){BLKs+=BLK_B[BLKi]*BLKu[BLKi];}
for(BLKi=0;BLKi<BLK_NA-1;BLKi++){BLKs-=BLK_A[BLKi]*BLKy[BLKi];}
BLKy[BLK_NA-1]=BLKs/BLK_A[BLK_NA-1];
pout_1=BLKy[BLK_NA-1];
//END_SEC
