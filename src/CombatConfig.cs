// Nothing of this namespace is used; ZhenRongPage and ZhuangBeiPage name it in a using.
namespace CombatConfig{}
