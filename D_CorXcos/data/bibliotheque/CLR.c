// Fonction de transfert continue en representation d'etat, discretisee a Te (RepEtat) :
// x(k+1)=F.x(k)+G.u(k), y(k)=C.x(k)+D.u(k) ; l'etat x est garde a l'echelle BLK_M de F et G,
// C element par element a l'echelle BLK_AC, D a l'echelle que AdaptGain divise (Mat_D)
//DEFINE
#define BLK_S // STATE
#define BLK_M // MAX_VALUE
//END_SEC
//CONSTANT
const long BLK_F[BLK_S*BLK_S]={mat_A(:)};
const long BLK_G[BLK_S]={mat_B(:)};
const long BLK_C[BLK_S]={mat_C(:)};
const long BLK_AC[BLK_S]={adap_C(:)};
const long BLK_Mat_D={mat_D};
//END_SEC
//variable_locale_block
long BLKx[BLK_S];
long BLKv[BLK_S];
long BLKu;
int BLKi;
int BLKj;
//END_SEC
//Init_Block
for(BLKi=0;BLKi<BLK_S;BLKi++){BLKx[BLKi]=0;}
//END_SEC
//Calcul_Block
BLKu=pin_1;
pout_1=(BLK_Mat_D*BLKu);
for(BLKi=0;BLKi<BLK_S;BLKi++){pout_1+=((long long)BLK_C[BLKi]*BLKx[BLKi])/((long long)BLK_AC[BLKi]*BLK_M);}
for(BLKi=0;BLKi<BLK_S;BLKi++){BLKv[BLKi]=BLK_G[BLKi]*BLKu;for(BLKj=0;BLKj<BLK_S;BLKj++){BLKv[BLKi]+=((long long)BLK_F[BLKi*BLK_S+BLKj]*BLKx[BLKj])/BLK_M;}}
for(BLKi=0;BLKi<BLK_S;BLKi++){BLKx[BLKi]=BLKv[BLKi];}
//END_SEC
