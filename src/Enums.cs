/// <summary>
/// Enums of the game. Several are used as indexes: WeaponType into WeaponManager.weapons and
/// goModels, PanelType into PanelManager.Panels, PropType and AidType into the text tables.
/// </summary>
public enum BodyType { HP, AmmoCount }

public enum WeaponType { Mp40, Lightning }

// The text tables hold two props, so the shop and panel names share their values.
public enum PropType { Blood, Rebirth, Rifle = Blood, Bullet = Blood }

// The text tables hold two aids (machinegun, missile); Grenade shares the first.
public enum AidType { Medicine, Missile, Grenade = Medicine }

public enum PanelType { PanelPlayer, PanelWeapon, PanelBody, PanelAssist, PanelShop, PanelSystem, PanelLevel }

public enum ModelType { Player, Enemy, Boss }

public enum AItype { Recond, Attacker }

public enum EnemyType { Remote, Explosion }

public enum BossStatus { Move, Idle, Attack, Stun, Died }

public enum SoundType { Attack, Stun, Died }
