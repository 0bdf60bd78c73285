/// <summary>
/// The three modes the game can be in: shop, game, or module.
/// </summary>
public enum gameState
{
    inShop,
    inGame,
    inModule
}
