/// <summary>
/// Names 17 sound keys, Baniarse (0) to LanzarBola (16); inserting one shifts later values.
/// </summary>
public enum sfxSound
{
	Baniarse,
	AcostarseEnCama,
	TocarCorazon,
	TocarBala,
	Aplastar,
	Batazo,
	Strike,
	InicioJuego,
	InicioJuegoBase,
	Buu,
	Ehh,
	DiscursoBien,
	DiscursoRegular,
	DiscursoMal,
	Sepsy,
	Sexy,
	LanzarBola
}
