/*
 * Exercises the wardrobe both through the shop screens and through PlayerData's clothing lookups.
 * One scenario tries pieces on, prices a basket, is refused for too few coins, buys after dropping
 * a piece, and checks the outfit survives returning to the game and a restart. The others check
 * lookups by category, style and colour, what a new game owns and wears, and how the bill totals
 * one price per category.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WardrobeTests
{
    [Fact]
    public void TheWardrobeTriesOnBuysAndDressesThePetForTheGame()
    {
        var play = new Play(returning: true);
        play.TakeSalary();
        play.Do("press Tienda", "press Vestidor", "wait 1.2");
        Assert.Contains("== Vestidor ==", play.screen);
        play.Do("press Superior");
        Assert.Contains("StyleIcon: [clothTopCamison]", play.screen);
        // Trying the second colour of Playeras only tints the pet's top material yellow and prices
        // it at $20; the saved top colour stays 0.
        play.Do("press clothTopPlayeras", "press ClothTopPlayeras #2");
        Assert.Contains("PrecioTotal: $ 20", play.screen);
        PejeClothManager pet = Object.FindObjectsOfType<PejeClothManager>().Single();
        Assert.Equal(PlayerData.instance.clothColors.amarillo, pet.topsMaterials[0].color);
        Assert.Equal(0, PlayerData.instance.currentTopColor);

        // Pressing the tried style's button again drops the try-on: the price panel closes and the
        // material returns to white.
        play.Do("press ClothTopPlayeras");
        Assert.Contains("[Precios closed]", play.screen);
        Assert.Equal(Color.white, pet.topsMaterials[0].color);

        play.Do("press clothTopCamison", "press clothTopCamison #2");
        Assert.Contains("[clothTopCamison opened]", play.screen);
        play.Do("press Sombreros", "press hatDisenio3");
        // The total keeps one price per category: $125 with the hat, then $305 with boots and
        // glasses, over the 250 coins held, so Comprar is refused and nothing is spent.
        Assert.Contains("PrecioTotal: $ 125", play.screen);
        play.Do("press Zapatos", "press clothShoesBotas", "press clothShoesBotas #2", "press Lentes", "press GlassesDisenio1");
        Assert.Contains("PrecioTotal: $ 305", play.screen);
        Assert.Contains("CoinDisplay does: notmoney", play.Do("press Comprar"));
        Assert.Equal(250, PlayerData.instance.totalCoins);

        // Choosing Null for glasses drops their price; buying then spends 215 of 250, leaves no
        // glasses (-1) and owns and wears hat style 2.
        play.Do("press Null", "press Comprar", "wait 2");
        Assert.Contains("CoinText: 35", play.screen);
        Assert.Equal(-1, PlayerData.instance.currentGlassesStyle);
        Assert.Contains("[Precios closed]", play.screen);
        Assert.True(PlayerData.instance.clothTopCamison[0].obtained);
        Assert.True(PlayerData.instance.clothHats[2].obtained);
        Assert.Equal(2, PlayerData.instance.currentHatStyle);
        // Buying the tried Playeras costs 20, taking coins from 35 to 15, before the owned Camison
        // is put back on.
        play.Do("press Superior", "press clothTopPlayeras", "press ClothTopPlayeras #2", "press Comprar", "wait 2");
        Assert.Contains("CoinText: 15", play.screen);
        play.Do("press clothTopCamison", "press clothTopCamison #2");

        // Null under Sombreros takes the hat off, and it stays off back in the game, while the
        // Camison stays on and stays owned across a quit and restart.
        play.Do("press Sombreros", "press Null");
        Assert.Contains("[Hat3 closed]", play.screen);
        play.Do("press Palacio", "wait 1.2");
        Assert.Contains("== Game ==", play.screen);
        Assert.Contains("[clothTopCamison opened]", play.screen);
        Assert.DoesNotContain("[Hat3 opened]", play.screen);

        play.player.Quit();
        play.Restart();
        Assert.Contains("[clothTopCamison opened]", play.screen);
        Assert.True(PlayerData.instance.clothTopCamison[0].obtained);
    }

    [Fact]
    public void ClothesAreFoundAndOwnedByCategoryStyleAndColour()
    {
        new Play();
        PlayerData data = PlayerData.instance;
        // Arguments are category, style and colour index: (0, 3, 1) is clothTopCamison[1]. Hats
        // and glasses have one list each, so categories 3 and 5 pick by colour alone, and an
        // unknown top style gives an item named null.
        Assert.Same(data.clothTopCamison[1], data.GetCloth(0, 3, 1));
        Assert.Same(data.clothBottomBermudas[2], data.GetCloth(1, 2, 2));
        Assert.Same(data.clothShoesTenis[4], data.GetCloth(2, 1, 4));
        Assert.Same(data.clothHats[5], data.GetCloth(3, 9, 5));
        Assert.Same(data.clothGlasses[6], data.GetCloth(5, 0, 6));
        Assert.Equal("null", data.GetCloth(0, 9, 0).name);

        // ObtainCloth marks the indexed piece and leaves its neighbour clothShoesBotas[2] unowned.
        data.ObtainCloth(2, 2, 3);
        data.ObtainCloth(5, 4, 4);
        Assert.True(data.clothShoesBotas[3].obtained);
        Assert.True(data.clothGlasses[4].obtained);
        Assert.False(data.clothShoesBotas[2].obtained);
    }

    [Fact]
    public void ANewGameWearsWhiteBasicsAndOwnsNothingElse()
    {
        new Play();
        PlayerData data = PlayerData.instance;
        // Top, bottom and shoes start at style and colour 0; hat, collar and glasses start at -1,
        // the value the wardrobe test sees after choosing Null.
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, -1, -1, -1 }, new[] { data.currentTopStyle, data.currentTopColor, data.currentBottomStyle,
            data.currentBottomColor, data.currentShoesStyle, data.currentShoesColor, data.currentHatStyle, data.currentCollarStyle, data.currentGlassesStyle });
        var all = new[] { data.clothTopPlayeras, data.clothTopCamisas, data.clothTopZombie, data.clothTopCamison, data.clothTopSaco,
            data.clothBottomPantalon, data.clothBottomZombie, data.clothBottomBermudas, data.clothBottomShort,
            data.clothShoesZapatos, data.clothShoesTenis, data.clothShoesBotas, data.clothShoesChanclas, data.clothHats, data.clothGlasses };
        // Across all fifteen lists, the owned pieces are exactly the first Playeras, Pantalon and
        // Zapatos, in that order.
        Assert.Equal(new[] { data.clothTopPlayeras[0], data.clothBottomPantalon[0], data.clothShoesZapatos[0] },
            all.SelectMany(list => list).Where(c => c.obtained));
        Assert.Equal(Color.white.r, data.clothTopPlayeras[0].Rval);
    }

    [Fact]
    public void TheBillAddsOnePendingPricePerCategoryAndOwnedPiecesAreFree()
    {
        var play = new Play(returning: true);
        // Button #10 prices clothTopSaco[8] and #3 prices [1], so a colour button's number runs
        // two ahead of its list index.
        play.Do("press Tienda", "press Vestidor", "wait 1.2", "press Superior", "press clothTopSaco", "press clothTopSaco #10");
        VestidorUIManager ui = Object.FindObjectsOfType<VestidorUIManager>().Single();
        PlayerData data = PlayerData.instance;
        Assert.Equal("$ " + data.clothTopSaco[8].price, ui.totalPrice.text);
        play.Do("press clothTopSaco #3");
        Assert.Equal("$ " + data.clothTopSaco[1].price, ui.totalPrice.text);
        play.Do("press Inferior", "press clothBottomBermudas", "press clothBottomBermudas #2");
        // Prices of different categories add up; picking the owned first Pantalon shows "-" for
        // the bottom and drops it from the total.
        Assert.Equal("$ " + (data.clothTopSaco[1].price + data.clothBottomBermudas[0].price), ui.totalPrice.text);
        play.Do("press clothBottomPantalon", "press clothBottomPantalon #2");
        Assert.Equal("-", ui.botPrice.text);
        Assert.Equal("$ " + data.clothTopSaco[1].price, ui.totalPrice.text);
    }
}
