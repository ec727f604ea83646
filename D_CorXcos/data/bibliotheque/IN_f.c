// Entree du correcteur : la liaison prend la valeur de la variable cible
//Calcul_Block
link_=name;
//END_SEC
