/*
 * Turns season flags into tile changes on a shared ground tilemap. Each frame Update picks one
 * pass by flag: Autumn first, then Winter, then Summer or Spring. The pass reads every tile from
 * one source tilemap in the TileBase list and compares each non-empty tile's name with a fixed
 * list of previous-season names. On a match it asks TileBase[0] to replace all copies of a tile
 * taken by position from the source block with the same-index entry of that season's tile array.
 * The flags are public and set from outside, for example by DayToNight1, which cycles Summer,
 * Autumn, Winter and Spring every 31 counted days.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;

/// <summary>
/// Inspector setup must give TileBase enough tilemaps and the three seasonal arrays enough entries
/// for every index used below; a name match whose index is out of range throws.
/// </summary>
public class Seasons_Manager : MonoBehaviour
{

    /// <summary>
    /// Season flags written by another component; nothing here ensures that only one is true. When
    /// several are set, Update runs only the first of Autumn, Winter and Summer-or-Spring, so
    /// Autumn wins over all the others.
    /// </summary>
    public bool Spring;
    public bool Summer;
    public bool Autumn;
    public bool Winter;

    /// <summary>
    /// Replacement tiles for the autumn pass. Entry k is paired with source cell k, so the array
    /// needs at least 27 entries (indexes 0 to 26).
    /// </summary>
    public TileBase[] AutumnTiles;
    /// <summary>
    /// Replacement tiles for the winter pass. Indexes 0 to 31 are used, so it needs at least 32
    /// entries; entries 27 to 31 pair with names that carry no season prefix.
    /// </summary>
    public TileBase[] WinterTiles;
    /// <summary>
    /// Replacement tiles shared by the summer and spring seasons. Indexes 0 to 31 are used, so it
    /// needs at least 32 entries.
    /// </summary>
    public TileBase[] SummerSpringTiles;
       
    /// <summary>
    /// Tilemaps by role: index 0 is the only one written to, through SwapTile, while index 1 is
    /// read by autumn(), 2 by winter() and 3 by summerSpring(). So autumn() needs two entries,
    /// winter() three and summerSpring() four.
    /// </summary>
    public List<Tilemap> TileBase;
    /// <summary>
    /// Holds the flat block of tiles last read by a pass and is replaced on each call. Cells are
    /// stored x first, so cell (x, y) of the bounds sits at x + y * width; an empty cell is null.
    /// </summary>
    public TileBase[] Tiles;
    /// <summary>
    /// Records which TileBase index the last pass read: 1 for autumn, 2 for winter, 3 for summer
    /// and spring.
    /// </summary>
    public int Tilemap;



    /// <summary>
    /// Runs one pass every frame while a flag holds, re-reading the whole source block and
    /// repeating all name checks each time. Once TileBase[0] no longer holds a tile being replaced,
    /// later SwapTile calls for it find nothing to change. With all four flags false, nothing runs.
    /// </summary>
    private void Update()
    {
        if(Autumn == true)
        {
            autumn();
        }

        else if(Winter == true)
        {
            winter();
        }
        else if (Summer || Spring == true)
        {
            // Reached only when Autumn and Winter are both false. The condition reads as Summer or
            // (Spring == true), so either flag alone starts this pass.
            summerSpring();
        }
    }

    /// <summary>
    /// Autumn pass: looks for summer-and-spring tile names in TileBase[1] and swaps in autumn tiles
    /// on TileBase[0]. It is public and checks Autumn again at every name, so a call from elsewhere
    /// while Autumn is false still reads the block but swaps nothing.
    /// </summary>
    public void autumn()
    {

       
        // The list must hold at least two tilemaps before this pass runs.
        var tilemap = TileBase[1]; //Choose the tilemap.
        // cellBounds spans the cells the source tilemap covers. Its origin is the cell that lands
        // at index 0 of the block, and its size gives the loop limits.
        var bounds = tilemap.cellBounds;
        // The block is an array of width * height * depth entries. Swaps made below act on
        // TileBase[0], not on this array.
        Tiles = tilemap.GetTilesBlock(bounds);//Tiles in that bounds are taken.
        Tilemap = 1; //this is the tilemap that we accessed.

        // Walks columns in the outer loop and rows in the inner loop over layer 0 only; with a
        // depth above 1, cells past width * height are never visited.
        for (var x = 0; x < bounds.size.x; x++)
        {
            for (var y = 0; y < bounds.size.y; y++)
            {
                // Flat index of cell (x, y) relative to the bounds origin: in a 10-wide block, x =
                // 3 and y = 2 give 3 + 2 * 10 = 23.
                var tile = Tiles[x + y * bounds.size.x];
                // Empty cells come back as null and are skipped, so no name is read from them.
                if (tile != null)
                {

                    // Names are compared exactly, case included, against the tile asset's name.
                    // The checks below are separate ifs rather than else-ifs, but each tests a
                    // different name, so at most one matches a given cell.
                    if (tile.name == "Summerspring Grass" && Autumn == true) 
                    {
                        // SwapTile replaces every copy of its first argument in TileBase[0] with
                        // its second. The first argument is Tiles[0], the cell at the bounds
                        // origin, not the matched tile. So the source tilemap must hold at flat
                        // index k the tile that AutumnTiles[k] replaces; here k is 0.
                        TileBase[0].SwapTile(Tiles[0], AutumnTiles[0]);
                    }
                    // tile is reassigned to the same block entry before each test; the array is
                    // not changed in between, so it still holds the cell read above.
                    tile = Tiles[x + y * bounds.size.x];

                    // Water names take indexes 1 to 8, running clockwise by name from Corner Top
                    // Left to Center Left.
                    if (tile.name == "Summerspring Water Corner Top Left" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[1], AutumnTiles[1]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Water Top Center" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[2], AutumnTiles[2]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Water Corner Top Right" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[3], AutumnTiles[3]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Water Center Right" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[4], AutumnTiles[4]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Water Corner Bottom Right" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[5], AutumnTiles[5]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Water Center Bottom" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[6], AutumnTiles[6]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Water Corner Bottom Left" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[7], AutumnTiles[7]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Water Center Left" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[8], AutumnTiles[8]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Right Cliff Edge" && Autumn == true)
                    {
                        // Each name is paired by index k with Tiles[k] and AutumnTiles[k]; the
                        // cliff edges take 9 to 11 and the dirt corners and sides 12 to 19.
                        TileBase[0].SwapTile(Tiles[9], AutumnTiles[9]);
                    }

                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Cliff Edge" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[10], AutumnTiles[10]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Left Cliff Edge" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[11], AutumnTiles[11]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Dirt Corner Top Left" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[12], AutumnTiles[12]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Dirt Center Top" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[13], AutumnTiles[13]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Dirt Corner Top Right" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[14], AutumnTiles[14]);
                    }
                    // There is no reassignment before this test or before index 17. tile still
                    // holds the current cell, so the outcome is the same.
                    if (tile.name == "Summerspring Dirt Center Right" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[15], AutumnTiles[15]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Dirt Corner Bottom Right" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[16], AutumnTiles[16]);
                    }
                    if (tile.name == "Summerspring Dirt Center Bottom" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[17], AutumnTiles[17]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Dirt Corner Bottom Left" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[18], AutumnTiles[18]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Dirt Center Left" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[19], AutumnTiles[19]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    // Patches, specks, the second grass and the flowers fill indexes 20 to 26.
                    if (tile.name == "Summerspring Dirt Patch" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[20], AutumnTiles[20]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Dirt Speck" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[21], AutumnTiles[21]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Grass 2" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[22], AutumnTiles[22]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Dirt Patch 2" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[23], AutumnTiles[23]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Poppy" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[24], AutumnTiles[24]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Summerspring Blue Flower" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[25], AutumnTiles[25]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    // Index 26 is the last one used by this pass, so both the source block and
                    // AutumnTiles need at least 27 entries for a match here.
                    if (tile.name == "Summerspring Daisy" && Autumn == true)
                    {
                        TileBase[0].SwapTile(Tiles[26], AutumnTiles[26]);
                    }
                }
                
            }
        }
    }

    /// <summary>
    /// Winter pass: reads TileBase[2], looks for autumn tile names and swaps in WinterTiles entries
    /// on TileBase[0]. It uses the same position-based pairing as autumn(), but over 32 names with
    /// indexes 0 to 31.
    /// </summary>
    public void winter()
    {

        // TileBase must hold at least three tilemaps.
        var tilemap = TileBase[2]; //Choose the tilemap.
        var bounds = tilemap.cellBounds;
        // Overwrites the block kept from any earlier pass, so Tiles now reflects TileBase[2].
        Tiles = tilemap.GetTilesBlock(bounds);//Tiles in that bounds are taken.
        Tilemap = 2; //this is the tilemap that we accessed.

        // Same column-then-row walk as autumn(), over layer 0 of TileBase[2].
        for (var x = 0; x < bounds.size.x; x++)
        {
            for (var y = 0; y < bounds.size.y; y++)
            {
                var tile = Tiles[x + y * bounds.size.x];
                if (tile != null)
                {

                    // Each match also requires Winter, so a call while Winter is false swaps
                    // nothing.
                    if (tile.name == "Autumn Grass" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[0], WinterTiles[0]);
                    }
                    tile = Tiles[x + y * bounds.size.x];

                    if (tile.name == "Autumn Water Corner Top Left" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[1], WinterTiles[1]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Water Top Center" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[2], WinterTiles[2]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Water Corner Top Right" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[3], WinterTiles[3]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Water Center Right" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[4], WinterTiles[4]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Water Corner Bottom Right" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[5], WinterTiles[5]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Water Center Bottom" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[6], WinterTiles[6]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Water Corner Bottom Left" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[7], WinterTiles[7]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Water Center Left" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[8], WinterTiles[8]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Right Cliff Edge" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[9], WinterTiles[9]);
                    }

                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Cliff Edge" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[10], WinterTiles[10]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Left Cliff Edge" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[11], WinterTiles[11]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Dirt Corner Top Left" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[12], WinterTiles[12]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Dirt Center Top" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[13], WinterTiles[13]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Dirt Corner Top Right" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[14], WinterTiles[14]);
                    }
                    // tile is not reassigned here or before index 17, so it keeps holding the same
                    // cell.
                    if (tile.name == "Autumn Dirt Center Right" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[15], WinterTiles[15]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Dirt Corner Bottom Right" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[16], WinterTiles[16]);
                    }
                    if (tile.name == "Autumn Dirt Center Bottom" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[17], WinterTiles[17]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Dirt Corner Bottom Left" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[18], WinterTiles[18]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Dirt Center Left" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[19], WinterTiles[19]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Dirt Patch" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[20], WinterTiles[20]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Dirt Speck" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[21], WinterTiles[21]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Grass 2" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[22], WinterTiles[22]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Dirt Patch 2" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[23], WinterTiles[23]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Poppy" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[24], WinterTiles[24]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Blue Flower" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[25], WinterTiles[25]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Autumn Daisy" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[26], WinterTiles[26]);
                    }
                    tile = Tiles[x + y * bounds.size.x];

                   
                    // Indexes 27 to 31 match names with no season prefix, so this pass also swaps
                    // cliff face, water and concrete tiles whose source names carry no season. The
                    // summer-and-spring pass looks for Winter-prefixed versions of these.
                    if (tile.name == "Cliff Face Right Edge" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[27], WinterTiles[27]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Cliff Face" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[28], WinterTiles[28]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Cliff Face Left Edge" && Winter == true)
                    {
                        TileBase[0].SwapTile(Tiles[29], WinterTiles[29]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Water" && Winter == true)
                    {
                        // An exact match on the short name Water; a tile named Autumn Water Center
                        // Left does not match it.
                        TileBase[0].SwapTile(Tiles[30], WinterTiles[30]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Concrete" && Winter == true)
                    {
                        // Index 31 is the highest used here, so the source block and WinterTiles
                        // need at least 32 entries for a match on this name.
                        TileBase[0].SwapTile(Tiles[31], WinterTiles[31]);
                    }


                }

            }
        }
    }

    /// <summary>
    /// Summer and spring pass: reads TileBase[3], looks for winter tile names and swaps in
    /// SummerSpringTiles entries on TileBase[0]. Both seasons share this pass and this tile array.
    /// </summary>
    public void summerSpring()
    {

        // TileBase must hold at least four tilemaps.
        var tilemap = TileBase[3]; //Choose the tilemap.
        var bounds = tilemap.cellBounds;
        // Replaces whatever block the autumn or winter pass left in Tiles.
        Tiles = tilemap.GetTilesBlock(bounds);//Tiles in that bounds are taken.
        Tilemap = 3; //this is the tilemap that we accessed.

        for (var x = 0; x < bounds.size.x; x++)
        {
            for (var y = 0; y < bounds.size.y; y++)
            {
                var tile = Tiles[x + y * bounds.size.x];
                if (tile != null)
                {

                    // Each test accepts either Summer or Spring, matching the condition in Update.
                    if (tile.name == "Winter Grass" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[0], SummerSpringTiles[0]);
                    }
                    tile = Tiles[x + y * bounds.size.x];

                    if (tile.name == "Winter Water Corner Top Left" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[1], SummerSpringTiles[1]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Water Top Center" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[2], SummerSpringTiles[2]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Water Corner Top Right" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[3], SummerSpringTiles[3]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Water Center Right" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[4], SummerSpringTiles[4]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Water Corner Bottom Right" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[5], SummerSpringTiles[5]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Water Center Bottom" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[6], SummerSpringTiles[6]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Water Corner Bottom Left" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[7], SummerSpringTiles[7]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Water Center Left" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[8], SummerSpringTiles[8]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Right Cliff Edge" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[9], SummerSpringTiles[9]);
                    }

                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Cliff Edge" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[10], SummerSpringTiles[10]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Left Cliff Edge" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[11], SummerSpringTiles[11]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Dirt Corner Top Left" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[12], SummerSpringTiles[12]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Dirt Center Top" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[13], SummerSpringTiles[13]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Dirt Corner Top Right" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[14], SummerSpringTiles[14]);
                    }
                    // Same cell as the test above; tile is only read again at the next
                    // reassignment.
                    if (tile.name == "Winter Dirt Center Right" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[15], SummerSpringTiles[15]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Dirt Corner Bottom Right" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[16], SummerSpringTiles[16]);
                    }
                    if (tile.name == "Winter Dirt Center Bottom" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[17], SummerSpringTiles[17]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Dirt Corner Bottom Left" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[18], SummerSpringTiles[18]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Dirt Center Left" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[19], SummerSpringTiles[19]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Dirt Patch" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[20], SummerSpringTiles[20]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Dirt Speck" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[21], SummerSpringTiles[21]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Grass 2" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[22], SummerSpringTiles[22]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Dirt Patch 2" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[23], SummerSpringTiles[23]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Poppy" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[24], SummerSpringTiles[24]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Blue Flower" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[25], SummerSpringTiles[25]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Daisy" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[26], SummerSpringTiles[26]);
                    }
                    tile = Tiles[x + y * bounds.size.x];


                    // The names here are Winter Cliff Right Face Edge and Winter Cliff Left Face
                    // Edge, a different word order from the winter pass's Cliff Face Right Edge.
                    // Matching uses these exact strings.
                    if (tile.name == "Winter Cliff Right Face Edge" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[27], SummerSpringTiles[27]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Cliff Face" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[28], SummerSpringTiles[28]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Cliff Left Face Edge" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[29], SummerSpringTiles[29]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Water" && (Summer == true || Spring == true))
                    {
                        TileBase[0].SwapTile(Tiles[30], SummerSpringTiles[30]);
                    }
                    tile = Tiles[x + y * bounds.size.x];
                    if (tile.name == "Winter Concrete" && (Summer == true || Spring == true))
                    {
                        // Last check of the pass. Index 31 requires 32 entries in both the source
                        // block and SummerSpringTiles.
                        TileBase[0].SwapTile(Tiles[31], SummerSpringTiles[31]);
                    }


                }

            }
        }
    }
}
