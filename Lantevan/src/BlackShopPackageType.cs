/// <summary>
/// Icon of a part or random pack. The part packs follow the CarAssembly order; Unknow is the
/// random pack. The values index PackageIconView's icons.
/// </summary>
public enum BlackShopPackageType
{
	Body = 0,
	Engine = 1,
	Turbo = 2,
	Intake = 3,
	Nitro = 4,
	GearBox = 5,
	Tires = 6,
	Unknow = 7,
}
