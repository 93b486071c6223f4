/*
 * Handles the shop screen's confirmation answer and the owned-item bookkeeping it triggers.
 * toQuitYes reads flgQuit to pick the accepted action: quitting the app, a coin reward that also
 * discards items whose buttons are on frame 4, merging one owned item into another, or spending
 * 300 coins on a boost. Item removal goes through spliceAry, which deletes an entry from one of
 * GameData's five owned lists, keeps the equipped index and the parallel stat table aligned, then
 * has GameData update that table. setDbGetBox adds an item to its category list from its id, and
 * isItemVal maps a texture frame to 1000, 100 or 0.
 */
using Boo.Lang.Runtime;
using pumpkin.events;

public partial class ShopScreen : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Runs when the dialog's yes button is pressed; flgQuit must already say which action the
	/// dialog was asking about, and it is cleared to 0 at the end on every path except the
	/// short-of-coins return.
	/// </summary>
	public virtual  void toQuitYes( MouseEvent e )
	{
		// Only flgQuit values 0 to 4 and 13 get past this line; any other value leaves the dialog
		// and all state untouched.
		if ( flgQuit > 4 && flgQuit != 13 ) return;
		// The dialog is moved far off-screen and detached before any branch runs, so it is gone
		// even when a branch later returns early.
		quit.x = 10000;
		stage.removeChild( quit );
		com_motion.gotoAndStop( 1 );
		FLG_YET_RESET = true;
		// Restores the sequence that was active before the dialog opened.
		SEQUENCE = preSeq;
		if ( flgQuit == 1 )
		{
			// Pending coin payment work is reset only while coins are still being collected, and
			// this happens before the application exits.
			if ( gettingCoin > 0 ) resetPayTask ();
			UnityEngine.Application.Quit();
		}
		else if ( flgQuit == 2 || flgQuit == 3 )
		{
			// The dialog's own frame picks the reward: frame 2 adds 20 coins and frame 3 adds 100;
			// any other frame adds nothing, but the rest of the branch still runs.
			if ( quit.currentFrame == 2 ) GameData.setCoinFluct( 20 ); else if ( quit.currentFrame == 3 ) GameData.setCoinFluct( 100 );
			// The head display and coin count are refreshed after the coin change so they show the
			// new total.
			setHeadParam ( "init" );
			setCoin ();
			otoui.playCheen();
			// Every item button on frame 4 has its item removed from the owned list of the
			// category in MaterialKind, and that category's try-on slot is reset to the equipped
			// one. Slots are 0 shirts, 1 cap, 2 pants, 3 board, 4 shoes.
			for ( var   i= 0;i < tex_btn_ary.Length;i++ )
				if ( tex_btn_ary[i].currentFrame == 4 )
					if ( MaterialKind == "shirts" )
					{
						GameData.tryEquipIndex[ 0 ] = GameData.currentEquipIndex[ 0 ];
						spliceAry ( GameData.currentHaveShirts, i );
						toEachTexture ( "shirts" );
					}
					else if ( MaterialKind == "pants" )
					{
						GameData.tryEquipIndex[ 2 ] = GameData.currentEquipIndex[ 2 ];
						spliceAry ( GameData.currentHavePants, i );
						toEachTexture ( "pants" );
					}
					else if ( MaterialKind == "board" )
					{
						GameData.tryEquipIndex[ 3 ] = GameData.currentEquipIndex[ 3 ];
						spliceAry ( GameData.currentHaveBoard, i );
						toEachTexture ( "board" );
					}
					else if ( MaterialKind == "cap" )
					{
						GameData.tryEquipIndex[ 1 ] = GameData.currentEquipIndex[ 1 ];
						spliceAry ( GameData.currentHaveCap, i );
						toEachTexture ( "cap" );
					}
					else if ( MaterialKind == "shoes" )
					{
						GameData.tryEquipIndex[ 4 ] = GameData.currentEquipIndex[ 4 ];
						spliceAry ( GameData.currentHaveShoes, i );
						toEachTexture ( "shoes" );
					}
			// flgRotSkater is inverted rather than set, so each completed branch flips it once.
			if ( flgRotSkater ) flgRotSkater = false; else flgRotSkater = true;
		}
		else if ( flgQuit == 4 )
		{
			// The button on frame 3 marks the item to consume and the button on frame 5 the item
			// that receives the boost; each stays null if no button has that frame, and if several
			// do, the last one found wins.
			object   getItemBtnFrm = null;
			object   getItemNum = null;
			var   itemFrmLen = 0;
			for ( itemFrmLen = 0;itemFrmLen < tex_btn_ary.Length;itemFrmLen++ )
			{
				if ( tex_btn_ary[itemFrmLen].currentFrame == 3 ) getItemBtnFrm = itemFrmLen;
				if ( tex_btn_ary[itemFrmLen].currentFrame == 5 ) getItemNum = itemFrmLen;
			}
			// The loop acts only at the index equal to the consumed button, so a null
			// getItemBtnFrm skips the whole merge while the steps after the loop still run.
			var   coin_price = 1;
			for ( var   i= 0;i < tex_btn_ary.Length;i++ )
				if ( RuntimeServices.EqualityOperator( i, getItemBtnFrm ) )
					if ( MaterialKind == "shirts" )
					{
						// The boost is the consumed item's three stats summed and divided by 120,
						// then passed through CeilToInt; stats of 100, 120 and 140 sum to 360 and
						// give 3.
						coin_price = UnityEngine.Mathf.CeilToInt( ( GameData.paramHaveShirts[ RuntimeServices.UnboxInt32( getItemBtnFrm ), 0 ] + GameData.paramHaveShirts[ RuntimeServices.UnboxInt32( getItemBtnFrm ), 1 ] + GameData.paramHaveShirts[ RuntimeServices.UnboxInt32( getItemBtnFrm ), 2 ] ) / 120 );
						GameData.tryEquipIndex[ 0 ] = GameData.currentEquipIndex[ 0 ];
						// Each of the receiving item's three stats gets the same boost.
						GameData.paramHaveShirts[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] = GameData.paramHaveShirts[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] + coin_price;
						GameData.paramHaveShirts[ RuntimeServices.UnboxInt32( getItemNum ), 1 ] = GameData.paramHaveShirts[ RuntimeServices.UnboxInt32( getItemNum ), 1 ] + coin_price;
						GameData.paramHaveShirts[ RuntimeServices.UnboxInt32( getItemNum ), 2 ] = GameData.paramHaveShirts[ RuntimeServices.UnboxInt32( getItemNum ), 2 ] + coin_price;
						// Only the first stat is tested against the item's base value in itemParam
						// plus 50; when it is over, all three stats are set to their own base plus
						// 50. With a first base of 30, a boosted first stat of 85 becomes 80.
						if ( !( GameData.paramHaveShirts[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] <= GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveShirts[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 0 ] + 50 ) )
						{
							GameData.paramHaveShirts[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] = GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveShirts[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 0 ] + 50;
							GameData.paramHaveShirts[ RuntimeServices.UnboxInt32( getItemNum ), 1 ] = GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveShirts[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 1 ] + 50;
							GameData.paramHaveShirts[ RuntimeServices.UnboxInt32( getItemNum ), 2 ] = GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveShirts[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 2 ] + 50;
						}
						// The consumed item is removed only after the receiver is updated, because
						// spliceAry shifts stat rows down and would move the row getItemNum points
						// at when the receiver sits after the removed item.
						spliceAry ( GameData.currentHaveShirts, RuntimeServices.UnboxInt32( getItemBtnFrm ) );
						toEachTexture ( "shirts" );
					}
					else if ( MaterialKind == "pants" )
					{
						// Pants, board, cap and shoes repeat the shirt steps with their own lists
						// and slots.
						coin_price = UnityEngine.Mathf.CeilToInt( ( GameData.paramHavePants[ RuntimeServices.UnboxInt32( getItemBtnFrm ), 0 ] + GameData.paramHavePants[ RuntimeServices.UnboxInt32( getItemBtnFrm ), 1 ] + GameData.paramHavePants[ RuntimeServices.UnboxInt32( getItemBtnFrm ), 2 ] ) / 120 );
						GameData.tryEquipIndex[ 2 ] = GameData.currentEquipIndex[ 2 ];
						GameData.paramHavePants[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] = GameData.paramHavePants[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] + coin_price;
						GameData.paramHavePants[ RuntimeServices.UnboxInt32( getItemNum ), 1 ] = GameData.paramHavePants[ RuntimeServices.UnboxInt32( getItemNum ), 1 ] + coin_price;
						GameData.paramHavePants[ RuntimeServices.UnboxInt32( getItemNum ), 2 ] = GameData.paramHavePants[ RuntimeServices.UnboxInt32( getItemNum ), 2 ] + coin_price;
						if ( !( GameData.paramHavePants[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] <= GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHavePants[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 0 ] + 50 ) )
						{
							GameData.paramHavePants[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] = GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHavePants[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 0 ] + 50;
							GameData.paramHavePants[ RuntimeServices.UnboxInt32( getItemNum ), 1 ] = GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHavePants[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 1 ] + 50;
							GameData.paramHavePants[ RuntimeServices.UnboxInt32( getItemNum ), 2 ] = GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHavePants[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 2 ] + 50;
						}
						spliceAry ( GameData.currentHavePants, RuntimeServices.UnboxInt32( getItemBtnFrm ) );
						toEachTexture ( "pants" );
					}
					else if ( MaterialKind == "board" )
					{
						coin_price = UnityEngine.Mathf.CeilToInt( ( GameData.paramHaveBoard[ RuntimeServices.UnboxInt32( getItemBtnFrm ), 0 ] + GameData.paramHaveBoard[ RuntimeServices.UnboxInt32( getItemBtnFrm ), 1 ] + GameData.paramHaveBoard[ RuntimeServices.UnboxInt32( getItemBtnFrm ), 2 ] ) / 120 );
						GameData.tryEquipIndex[ 3 ] = GameData.currentEquipIndex[ 3 ];
						GameData.paramHaveBoard[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] = GameData.paramHaveBoard[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] + coin_price;
						GameData.paramHaveBoard[ RuntimeServices.UnboxInt32( getItemNum ), 1 ] = GameData.paramHaveBoard[ RuntimeServices.UnboxInt32( getItemNum ), 1 ] + coin_price;
						GameData.paramHaveBoard[ RuntimeServices.UnboxInt32( getItemNum ), 2 ] = GameData.paramHaveBoard[ RuntimeServices.UnboxInt32( getItemNum ), 2 ] + coin_price;
						if ( !( GameData.paramHaveBoard[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] <= GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveBoard[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 0 ] + 50 ) )
						{
							GameData.paramHaveBoard[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] = GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveBoard[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 0 ] + 50;
							GameData.paramHaveBoard[ RuntimeServices.UnboxInt32( getItemNum ), 1 ] = GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveBoard[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 1 ] + 50;
							GameData.paramHaveBoard[ RuntimeServices.UnboxInt32( getItemNum ), 2 ] = GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveBoard[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 2 ] + 50;
						}
						spliceAry ( GameData.currentHaveBoard, RuntimeServices.UnboxInt32( getItemBtnFrm ) );
						toEachTexture ( "board" );
					}
					else if ( MaterialKind == "cap" )
					{
						coin_price = UnityEngine.Mathf.CeilToInt( ( GameData.paramHaveCap[ RuntimeServices.UnboxInt32( getItemBtnFrm ), 0 ] + GameData.paramHaveCap[ RuntimeServices.UnboxInt32( getItemBtnFrm ), 1 ] + GameData.paramHaveCap[ RuntimeServices.UnboxInt32( getItemBtnFrm ), 2 ] ) / 120 );
						GameData.tryEquipIndex[ 1 ] = GameData.currentEquipIndex[ 1 ];
						GameData.paramHaveCap[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] = GameData.paramHaveCap[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] + coin_price;
						GameData.paramHaveCap[ RuntimeServices.UnboxInt32( getItemNum ), 1 ] = GameData.paramHaveCap[ RuntimeServices.UnboxInt32( getItemNum ), 1 ] + coin_price;
						GameData.paramHaveCap[ RuntimeServices.UnboxInt32( getItemNum ), 2 ] = GameData.paramHaveCap[ RuntimeServices.UnboxInt32( getItemNum ), 2 ] + coin_price;
						if ( !( GameData.paramHaveCap[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] <= GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveCap[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 0 ] + 50 ) )
						{
							GameData.paramHaveCap[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] = GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveCap[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 0 ] + 50;
							GameData.paramHaveCap[ RuntimeServices.UnboxInt32( getItemNum ), 1 ] = GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveCap[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 1 ] + 50;
							GameData.paramHaveCap[ RuntimeServices.UnboxInt32( getItemNum ), 2 ] = GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveCap[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 2 ] + 50;
						}
						spliceAry ( GameData.currentHaveCap, RuntimeServices.UnboxInt32( getItemBtnFrm ) );
						toEachTexture ( "cap" );
					}
					else if ( MaterialKind == "shoes" )
					{
						coin_price = UnityEngine.Mathf.CeilToInt( ( GameData.paramHaveShoes[ RuntimeServices.UnboxInt32( getItemBtnFrm ), 0 ] + GameData.paramHaveShoes[ RuntimeServices.UnboxInt32( getItemBtnFrm ), 1 ] + GameData.paramHaveShoes[ RuntimeServices.UnboxInt32( getItemBtnFrm ), 2 ] ) / 120 );
						GameData.tryEquipIndex[ 4 ] = GameData.currentEquipIndex[ 4 ];
						GameData.paramHaveShoes[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] = GameData.paramHaveShoes[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] + coin_price;
						GameData.paramHaveShoes[ RuntimeServices.UnboxInt32( getItemNum ), 1 ] = GameData.paramHaveShoes[ RuntimeServices.UnboxInt32( getItemNum ), 1 ] + coin_price;
						GameData.paramHaveShoes[ RuntimeServices.UnboxInt32( getItemNum ), 2 ] = GameData.paramHaveShoes[ RuntimeServices.UnboxInt32( getItemNum ), 2 ] + coin_price;
						if ( !( GameData.paramHaveShoes[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] <= GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveShoes[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 0 ] + 50 ) )
						{
							GameData.paramHaveShoes[ RuntimeServices.UnboxInt32( getItemNum ), 0 ] = GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveShoes[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 0 ] + 50;
							GameData.paramHaveShoes[ RuntimeServices.UnboxInt32( getItemNum ), 1 ] = GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveShoes[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 1 ] + 50;
							GameData.paramHaveShoes[ RuntimeServices.UnboxInt32( getItemNum ), 2 ] = GameData.itemParam[ RuntimeServices.UnboxInt32( GameData.currentHaveShoes[ RuntimeServices.UnboxInt32( getItemNum ) ] ), 2 ] + 50;
						}
						spliceAry ( GameData.currentHaveShoes, RuntimeServices.UnboxInt32( getItemBtnFrm ) );
						toEachTexture ( "shoes" );
					}
			// The first merge also ends the recycling tutorial.
			if ( GameData.isFirstRecycle ) GameData.endFlgRecycleTutor();
			// Head parameters are reset to init after the lists and stats have changed.
			setHeadParam ( "init" );
			if ( flgRotSkater ) flgRotSkater = false; else flgRotSkater = true;
		}
		else if ( flgQuit == 13 )
		{
			// With fewer than 300 coins an alert is shown and the method returns before flgQuit is
			// cleared, so it stays 13 and nothing is charged.
			if ( GameData.currentHaveCoin < 300 )
			{
				putOkAlert ( 6 );
				return ;
			}
			// Charges 300 coins and refreshes the coin display before turning the boost on.
			GameData.setCoinFluct ( -300 );
			setCoin ();
			otoui.playCheen();
			// mode_bcmotion is set to frame 11 together with the boost flag.
			mode_bcmotion.gotoAndStop( 11 );
			GameData.setFlgBoost( true );
		}
		flgQuit = 0;
	}
	/// <summary>
	/// Adds an item to the owned list of its category, found from its id by kindMat. The category
	/// and id are logged first, and an id whose category matches none of the five names adds
	/// nothing.
	/// </summary>
	public static void setDbGetBox ( int id )
	{
		string   mat = kindMat( id );
		UnityEngine.Debug.Log(mat + "/" + id);
		if ( mat == "shirts" ) GameData.addItemShirts ( id );
		else if ( mat == "pants" ) GameData.addItemPants ( id );
		else if ( mat == "board" ) GameData.addItemBoard ( id );
		else if ( mat == "cap" ) GameData.addItemCap ( id );
		else if ( mat == "shoes" ) GameData.addItemShoes ( id );
	}
	/// <summary>
	/// Removes entry id from one of the five owned lists, chosen by reference comparison with ary,
	/// so only those exact GameData arrays are handled and any other array is ignored. The stat
	/// table rows are kept parallel to the list by shifting them down one place from the removed
	/// index, and the matching update table call runs after the loop.
	/// </summary>
	public virtual  void spliceAry ( UnityScript.Lang.Array ary, int id )
	{
		// cutid starts above any real index so no row shifts until the removed index is reached;
		// if id is never reached, nothing is removed or shifted, though the table update still
		// runs.
		var   cutid = 10000;
		if ( ary == GameData.currentHaveShirts )
		{
			// The loop bound reads length on each pass, so it shrinks by one right after the
			// splice.
			for ( var   i= 0;i < GameData.currentHaveShirts.length;i++ )
			{
				if ( i == id )
				{
					cutid = i;
					GameData.currentHaveShirts.splice( i, 1 );
					// When the equipped item sat after the removed one, its index drops by one so
					// it still names the same item, and the try-on index and the equip change
					// follow it; an equipped index equal to the removed slot is left as it is.
					if ( GameData.currentEquipIndex[ 0 ] > i )
					{
						GameData.currentEquipIndex[ 0 ] = GameData.currentEquipIndex[ 0 ] - 1;
						GameData.tryEquipIndex[ 0 ] = GameData.currentEquipIndex[ 0 ];
						GameData.changeEquip ( 0 );
					}
				}
				// Example: with four shirts and id 1, the splice leaves three; at i 1 row 1 takes
				// row 2, at i 2 row 2 takes row 3, then the loop stops, so the three remaining
				// shirts keep their stats in rows 0 to 2.
				if ( i >= cutid )
					if ( i <= GameData.currentHaveShirts.length )
					{
						GameData.paramHaveShirts[ i, 0 ] = GameData.paramHaveShirts[ ( i + 1 ), 0 ];
						GameData.paramHaveShirts[ i, 1 ] = GameData.paramHaveShirts[ ( i + 1 ), 1 ];
						GameData.paramHaveShirts[ i, 2 ] = GameData.paramHaveShirts[ ( i + 1 ), 2 ];
					}
					else if ( i > GameData.currentHaveShirts.length )
					{
						GameData.paramHaveShirts[ i, 0 ] = 0;
						GameData.paramHaveShirts[ i, 1 ] = 0;
						GameData.paramHaveShirts[ i, 2 ] = 0;
					}
			}
			// Called after the rows are shifted so GameData works from the new list and table.
			GameData.updateTableShirts (  );
		}
		else if ( ary == GameData.currentHavePants )
		{
			// Pants, board, cap and shoes repeat the shirt steps with equip slots 2, 3, 1 and 4.
			for ( var   i= 0;i < GameData.currentHavePants.length;i++ )
			{
				if ( i == id )
				{
					cutid = i;
					GameData.currentHavePants.splice( i, 1 );
					if ( GameData.currentEquipIndex[ 2 ] > i )
					{
						GameData.currentEquipIndex[ 2 ] = GameData.currentEquipIndex[ 2 ] - 1;
						GameData.tryEquipIndex[ 2 ] = GameData.currentEquipIndex[ 2 ];
						GameData.changeEquip ( 2 );
					}
				}
				if ( i >= cutid )
					if ( i <= GameData.currentHavePants.length )
					{
						GameData.paramHavePants[ i, 0 ] = GameData.paramHavePants[ ( i + 1 ), 0 ];
						GameData.paramHavePants[ i, 1 ] = GameData.paramHavePants[ ( i + 1 ), 1 ];
						GameData.paramHavePants[ i, 2 ] = GameData.paramHavePants[ ( i + 1 ), 2 ];
					}
					else if ( i > GameData.currentHavePants.length )
					{
						GameData.paramHavePants[ i, 0 ] = 0;
						GameData.paramHavePants[ i, 1 ] = 0;
						GameData.paramHavePants[ i, 2 ] = 0;
					}
			}
			GameData.updateTablePants (  );
		}
		else if ( ary == GameData.currentHaveBoard )
		{
			for ( var   i= 0;i < GameData.currentHaveBoard.length;i++ )
			{
				if ( i == id )
				{
					cutid = i;
					GameData.currentHaveBoard.splice( i, 1 );
					if ( GameData.currentEquipIndex[ 3 ] > i )
					{
						GameData.currentEquipIndex[ 3 ] = GameData.currentEquipIndex[ 3 ] - 1;
						GameData.tryEquipIndex[ 3 ] = GameData.currentEquipIndex[ 3 ];
						GameData.changeEquip ( 3 );
					}
				}
				if ( i >= cutid )
					if ( i <= GameData.currentHaveBoard.length )
					{
						GameData.paramHaveBoard[ i, 0 ] = GameData.paramHaveBoard[ ( i + 1 ), 0 ];
						GameData.paramHaveBoard[ i, 1 ] = GameData.paramHaveBoard[ ( i + 1 ), 1 ];
						GameData.paramHaveBoard[ i, 2 ] = GameData.paramHaveBoard[ ( i + 1 ), 2 ];
					}
					else if ( i > GameData.currentHaveBoard.length )
					{
						GameData.paramHaveBoard[ i, 0 ] = 0;
						GameData.paramHaveBoard[ i, 1 ] = 0;
						GameData.paramHaveBoard[ i, 2 ] = 0;
					}
			}
			GameData.updateTableBoard (  );
		}
		else if ( ary == GameData.currentHaveCap )
		{
			for ( var   i= 0;i < GameData.currentHaveCap.length;i++ )
			{
				if ( i == id )
				{
					cutid = i;
					GameData.currentHaveCap.splice( i, 1 );
					if ( GameData.currentEquipIndex[ 1 ] > i )
					{
						GameData.currentEquipIndex[ 1 ] = GameData.currentEquipIndex[ 1 ] - 1;
						GameData.tryEquipIndex[ 1 ] = GameData.currentEquipIndex[ 1 ];
						GameData.changeEquip ( 1 );
					}
				}
				if ( i >= cutid )
					if ( i <= GameData.currentHaveCap.length )
					{
						GameData.paramHaveCap[ i, 0 ] = GameData.paramHaveCap[ ( i + 1 ), 0 ];
						GameData.paramHaveCap[ i, 1 ] = GameData.paramHaveCap[ ( i + 1 ), 1 ];
						GameData.paramHaveCap[ i, 2 ] = GameData.paramHaveCap[ ( i + 1 ), 2 ];
					}
					else if ( i > GameData.currentHaveCap.length )
					{
						GameData.paramHaveCap[ i, 0 ] = 0;
						GameData.paramHaveCap[ i, 1 ] = 0;
						GameData.paramHaveCap[ i, 2 ] = 0;
					}
			}
			GameData.updateTableCap (  );
		}
		else if ( ary == GameData.currentHaveShoes )
		{
			for ( var   i= 0;i < GameData.currentHaveShoes.length;i++ )
			{
				if ( i == id )
				{
					cutid = i;
					GameData.currentHaveShoes.splice( i, 1 );
					if ( GameData.currentEquipIndex[ 4 ] > i )
					{
						GameData.currentEquipIndex[ 4 ] = GameData.currentEquipIndex[ 4 ] - 1;
						GameData.tryEquipIndex[ 4 ] = GameData.currentEquipIndex[ 4 ];
						GameData.changeEquip ( 4 );
					}
				}
				if ( i >= cutid )
					if ( i <= GameData.currentHaveShoes.length )
					{
						GameData.paramHaveShoes[ i, 0 ] = GameData.paramHaveShoes[ ( i + 1 ), 0 ];
						GameData.paramHaveShoes[ i, 1 ] = GameData.paramHaveShoes[ ( i + 1 ), 1 ];
						GameData.paramHaveShoes[ i, 2 ] = GameData.paramHaveShoes[ ( i + 1 ), 2 ];
					}
					else if ( i > GameData.currentHaveShoes.length )
					{
						GameData.paramHaveShoes[ i, 0 ] = 0;
						GameData.paramHaveShoes[ i, 1 ] = 0;
						GameData.paramHaveShoes[ i, 2 ] = 0;
					}
			}
			GameData.updateTableShoes (  );
		}
	}
	/// <summary>
	/// Returns 1000 when frm equals an entry of itemTex1000Ary, 100 when it equals one of
	/// itemTex100Ary, and 0 otherwise; the 1000 list is checked first, so a frame in both lists
	/// gives 1000.
	/// </summary>
	public virtual  int isItemVal ( object frm )
	{
		for ( var   i= 0;i < GameData.itemTex1000Ary.length;i++ )
			if ( RuntimeServices.EqualityOperator( GameData.itemTex1000Ary[ i ], frm ) )
				return 1000;
		for ( var   i= 0;i < GameData.itemTex100Ary.length;i++ )
			if ( RuntimeServices.EqualityOperator( GameData.itemTex100Ary[ i ], frm ) )
				return 100;
		return 0;
	}
}
