/*
 * Provides fixed lookup tables that turn small integer ids into display strings and stat arrays,
 * with no state shared between calls. GetStatName and GetClassName map an id to a label and return
 * an empty string for any id they do not list. GetGearBaseStats maps a gear id to a six-slot int
 * array through one large switch and returns six zeros for unlisted ids. GetEmblemID derives a
 * second id by a fixed offset. None of the methods depends on another having been called first, so
 * they can be called in any order and repeatedly with the same result.
 */
using UnityEngine;

public partial class GameScript : MonoBehaviour
{
	/// <summary>
	/// Maps ids 1 through 6 to a three-letter stat label. The numbering starts at 1, not 0, so code
	/// that pairs these labels with the six slots of a GetGearBaseStats array would have to add one
	/// to an array index to get the matching id here. For example, slot 0 pairs with id 1 and slot
	/// 5 with id 6.
	/// </summary>
	private string GetStatName(int id) {
		// Starting from the empty string gives the result for any id outside 1 to 6. For example,
		// 0, 7 or a negative id matches no case and returns an empty string, not null, so callers
		// can concatenate or measure the result without a null check.
		string stat = string.Empty;
		switch (id) {
		case 1:
			stat = "VIT";
			break;
		case 2:
			stat = "STR";
			break;
		case 3:
			stat = "DEX";
			break;
		case 4:
			stat = "TEC";
			break;
		case 5:
			stat = "MAG";
			break;
		case 6:
			stat = "FTH";
			break;
		// An unmatched id leaves stat at its empty-string starting value; nothing is logged and no
		// exception is thrown.
		default:
			break;
		}
		return stat;
	}
	
	/// <summary>
	/// Returns the six-slot base stat array for a gear id by matching it against a fixed set of
	/// case labels. C# rejects duplicate case labels, so each listed id maps to exactly one array.
	/// Ids are sparse: they fall in runs such as 300–305, 312–329 and 346–379, and any id between
	/// or outside the runs falls to the default branch. Every branch builds a new array, so a
	/// caller may change the returned array without changing what later calls return for the same
	/// id.
	/// </summary>
	private int[] GetGearBaseStats(int id) {
		int[] baseStat = new int[6];
		// Lookup cost does not depend on where a case appears, so new ids can go anywhere in the
		// list. Each new entry still needs exactly six elements to keep the array shape that every
		// other branch uses.
		switch (id) {
		// For example, id 300 returns {1, 1, 1, 0, 0, 0}. Ids 306 to 311 have no case of their
		// own, so a call with 306 reaches the default branch and gets six zeros.
		case 300:
			baseStat = new int[]{1, 1, 1, 0, 0, 0};
			break;
		case 301:
			baseStat = new int[]{0, 1, 1, 0, 1, 0};
			break;
		case 302:
			baseStat = new int[]{1, 2, 0, 0, 0, 0};
			break;
		case 303:
			baseStat = new int[]{1, 1, 0, 0, 0, 1};
			break;
		case 304:
			baseStat = new int[]{0, 1, 0, 2, 0, 0};
			break;
		case 305:
			baseStat = new int[]{0, 1, 1, 0, 0, 1};
			break;
		// The run jumps from 305 to 312. Ids 330 to 345 after this run also have no case, so they
		// return all zeros as well.
		case 312:
			baseStat = new int[]{1, 2, 1, 0, 0, 2};
			break;
		case 313:
			baseStat = new int[]{1, 3, 1, 0, 1, 0};
			break;
		case 314:
			baseStat = new int[]{2, 2, 2, 0, 0, 0};
			break;
		case 315:
			baseStat = new int[]{0, 3, 1, 0, 2, 0};
			break;
		case 316:
			baseStat = new int[]{0, 2, 1, 2, 1, 0};
			break;
		case 317:
			baseStat = new int[]{0, 2, 1, 0, 3, 0};
			break;
		case 318:
			baseStat = new int[]{1, 3, 0, 0, 0, 2};
			break;
		case 319:
			baseStat = new int[]{1, 3, 0, 0, 2, 0};
			break;
		case 320:
			baseStat = new int[]{3, 3, 0, 0, 0, 0};
			break;
		case 321:
			baseStat = new int[]{1, 2, 0, 0, 2, 2};
			break;
		case 322:
			baseStat = new int[]{1, 3, 0, 0, 2, 0};
			break;
		case 323:
			baseStat = new int[]{0, 2, 0, 0, 2, 3};
			break;
		case 324:
			baseStat = new int[]{0, 3, 0, 3, 0, 0};
			break;
		case 325:
			baseStat = new int[]{1, 2, 0, 3, 0, 0};
			break;
		case 326:
			baseStat = new int[]{0, 2, 0, 3, 0, 1};
			break;
		case 327:
			baseStat = new int[]{0, 3, 1, 0, 1, 1};
			break;
		case 328:
			baseStat = new int[]{3, 3, 0, 0, 0, 0};
			break;
		case 329:
			baseStat = new int[]{0, 2, 2, 2, 2, 2};
			break;
		case 346:
			baseStat = new int[]{0, 4, 0, 4, 0, 0};
			break;
		case 347:
			baseStat = new int[]{0, 4, 0, 0, 4, 0};
			break;
		case 348:
			baseStat = new int[]{0, 1, 1, 0, 1, 1};
			break;
		case 349:
			baseStat = new int[]{1, 5, 0, 0, 0, 0};
			break;
		// Ids 350 to 355 hold the same six arrays, in the same order, as ids 356 to 361 further
		// down. For example, both 350 and 356 give {1, 2, 1, 0, 0, 0}. A change meant for both
		// runs has to be made in both places.
		case 350:
			baseStat = new int[]{1, 2, 1, 0, 0, 0};
			break;
		case 351:
			baseStat = new int[]{2, 1, 1, 0, 0, 0};
			break;
		case 352:
			baseStat = new int[]{2, 2, 0, 0, 0, 0};
			break;
		case 353:
			baseStat = new int[]{0, 2, 0, 0, 0, 2};
			break;
		case 354:
			baseStat = new int[]{0, 2, 0, 0, 2, 0};
			break;
		case 355:
			baseStat = new int[]{0, 2, 1, 0, 0, 1};
			break;
		case 356:
			baseStat = new int[]{1, 2, 1, 0, 0, 0};
			break;
		case 357:
			baseStat = new int[]{2, 1, 1, 0, 0, 0};
			break;
		case 358:
			baseStat = new int[]{2, 2, 0, 0, 0, 0};
			break;
		case 359:
			baseStat = new int[]{0, 2, 0, 0, 0, 2};
			break;
		case 360:
			baseStat = new int[]{0, 2, 0, 0, 2, 0};
			break;
		case 361:
			baseStat = new int[]{0, 2, 1, 0, 0, 1};
			break;
		// Ids 362, 363 and 364 all return {2, 3, 2, 0, 0, 0}. Each still builds its own array
		// instance.
		case 362:
			baseStat = new int[]{2, 3, 2, 0, 0, 0};
			break;
		case 363:
			baseStat = new int[]{2, 3, 2, 0, 0, 0};
			break;
		case 364:
			baseStat = new int[]{2, 3, 2, 0, 0, 0};
			break;
		case 365:
			baseStat = new int[]{3, 2, 2, 0, 0, 2};
			break;
		case 366:
			baseStat = new int[]{3, 3, 0, 0, 2, 0};
			break;
		case 367:
			baseStat = new int[]{3, 2, 2, 0, 0, 2};
			break;
		case 368:
			baseStat = new int[]{2, 3, 0, 3, 0, 0};
			break;
		case 369:
			baseStat = new int[]{2, 3, 0, 0, 3, 0};
			break;
		case 370:
			baseStat = new int[]{2, 3, 0, 0, 0, 3};
			break;
		case 371:
			baseStat = new int[]{2, 3, 0, 0, 2, 2};
			break;
		case 372:
			baseStat = new int[]{0, 3, 0, 2, 2, 2};
			break;
		case 373:
			baseStat = new int[]{2, 3, 0, 0, 2, 2};
			break;
		case 374:
			baseStat = new int[]{0, 2, 0, 0, 5, 0};
			break;
		case 375:
			baseStat = new int[]{0, 2, 0, 0, 2, 4};
			break;
		case 376:
			baseStat = new int[]{0, 3, 0, 0, 3, 2};
			break;
		case 377:
			baseStat = new int[]{2, 3, 3, 0, 0, 2};
			break;
		case 378:
			baseStat = new int[]{0, 3, 3, 0, 2, 2};
			break;
		case 379:
			baseStat = new int[]{0, 3, 3, 0, 0, 3};
			break;
		// Ids 380 to 396 have no case and return zeros; the 300 series resumes at 397 and ends at
		// 399.
		case 397:
			baseStat = new int[]{0, 5, 0, 0, 0, 2};
			break;
		case 398:
			baseStat = new int[]{3, 2, 2, 0, 0, 2};
			break;
		case 399:
			baseStat = new int[]{2, 5, 0, 0, 0, 0};
			break;
		// This starts the 400 series. In the shown entries, slot 1 is 0 for most ids in this
		// series; 416, 469 and 470 are the exceptions.
		case 400:
			baseStat = new int[]{1, 0, 1, 1, 0, 0};
			break;
		case 401:
			baseStat = new int[]{0, 0, 1, 0, 2, 0};
			break;
		case 402:
			baseStat = new int[]{0, 0, 1, 0, 1, 2};
			break;
		case 403:
			baseStat = new int[]{2, 0, 1, 0, 0, 0};
			break;
		case 404:
			baseStat = new int[]{1, 0, 2, 0, 0, 0};
			break;
		case 405:
			baseStat = new int[]{0, 0, 2, 1, 0, 0};
			break;
		case 412:
			baseStat = new int[]{1, 0, 2, 2, 0, 2};
			break;
		case 413:
			baseStat = new int[]{0, 0, 4, 2, 0, 0};
			break;
		case 414:
			baseStat = new int[]{1, 0, 2, 3, 0, 0};
			break;
		case 415:
			baseStat = new int[]{2, 0, 2, 0, 3, 0};
			break;
		case 416:
			baseStat = new int[]{2, 2, 2, 0, 2, 0};
			break;
		case 417:
			baseStat = new int[]{0, 0, 4, 2, 0, 0};
			break;
		case 418:
			baseStat = new int[]{0, 0, 2, 0, 1, 4};
			break;
		case 419:
			baseStat = new int[]{0, 0, 3, 0, 1, 3};
			break;
		case 420:
			baseStat = new int[]{1, 0, 2, 4, 0, 0};
			break;
		case 421:
			baseStat = new int[]{2, 0, 2, 4, 0, 0};
			break;
		case 422:
			baseStat = new int[]{2, 0, 3, 3, 0, 0};
			break;
		case 423:
			baseStat = new int[]{4, 0, 2, 1, 0, 0};
			break;
		case 424:
			baseStat = new int[]{0, 0, 3, 2, 0, 3};
			break;
		case 425:
			baseStat = new int[]{0, 0, 4, 2, 0, 0};
			break;
		case 426:
			baseStat = new int[]{1, 0, 2, 4, 0, 0};
			break;
		case 427:
			baseStat = new int[]{0, 0, 3, 2, 0, 3};
			break;
		case 428:
			baseStat = new int[]{0, 0, 3, 3, 0, 0};
			break;
		case 429:
			baseStat = new int[]{0, 0, 3, 2, 3, 0};
			break;
		// Ids 430 to 447 are unlisted and return six zeros before this run starts at 448.
		case 448:
			baseStat = new int[]{2, 0, 2, 2, 2, 0};
			break;
		case 449:
			baseStat = new int[]{5, 0, 5, 0, 0, 0};
			break;
		case 450:
			baseStat = new int[]{1, 0, 2, 1, 0, 0};
			break;
		case 451:
			baseStat = new int[]{0, 0, 2, 0, 1, 0};
			break;
		case 452:
			baseStat = new int[]{0, 0, 2, 1, 0, 1};
			break;
		case 453:
			baseStat = new int[]{1, 0, 2, 0, 0, 0};
			break;
		case 454:
			baseStat = new int[]{2, 0, 2, 0, 0, 0};
			break;
		case 455:
			baseStat = new int[]{0, 0, 2, 0, 3, 0};
			break;
		case 462:
			baseStat = new int[]{2, 0, 3, 2, 0, 0};
			break;
		case 463:
			baseStat = new int[]{2, 0, 3, 2, 0, 0};
			break;
		case 464:
			baseStat = new int[]{2, 0, 3, 2, 0, 0};
			break;
		case 465:
			baseStat = new int[]{0, 0, 3, 0, 3, 0};
			break;
		case 466:
			baseStat = new int[]{0, 0, 3, 0, 3, 0};
			break;
		case 467:
			baseStat = new int[]{0, 0, 3, 0, 3, 0};
			break;
		case 468:
			baseStat = new int[]{3, 0, 3, 2, 0, 0};
			break;
		case 469:
			baseStat = new int[]{0, 3, 3, 0, 0, 2};
			break;
		case 470:
			baseStat = new int[]{0, 2, 3, 2, 0, 2};
			break;
		case 471:
			baseStat = new int[]{2, 0, 3, 3, 0, 0};
			break;
		case 472:
			baseStat = new int[]{2, 0, 3, 0, 3, 0};
			break;
		case 473:
			baseStat = new int[]{2, 0, 3, 0, 0, 3};
			break;
		case 474:
			baseStat = new int[]{3, 0, 3, 2, 0, 0};
			break;
		case 475:
			baseStat = new int[]{3, 0, 3, 0, 0, 2};
			break;
		case 476:
			baseStat = new int[]{3, 0, 3, 2, 0, 0};
			break;
		case 477:
			baseStat = new int[]{2, 0, 3, 0, 3, 0};
			break;
		case 478:
			baseStat = new int[]{0, 0, 3, 2, 3, 0};
			break;
		case 479:
			baseStat = new int[]{0, 0, 3, 2, 3, 0};
			break;
		// Id 496 gives 2 in every slot, a total of 12. It is the only array in the 400 series with
		// no zero slot.
		case 496:
			baseStat = new int[]{2, 2, 2, 2, 2, 2};
			break;
		case 497:
			baseStat = new int[]{0, 0, 4, 0, 3, 0};
			break;
		case 498:
			baseStat = new int[]{2, 0, 2, 3, 0, 0};
			break;
		case 499:
			baseStat = new int[]{5, 0, 5, 0, 0, 0};
			break;
		// This starts the 500 series; 506 to 511 are unlisted and return zeros, and the next run
		// starts at 512.
		case 500:
			baseStat = new int[]{1, 0, 0, 1, 1, 0};
			break;
		case 501:
			baseStat = new int[]{1, 0, 1, 0, 2, 0};
			break;
		case 502:
			baseStat = new int[]{0, 0, 0, 2, 2, 1};
			break;
		case 503:
			baseStat = new int[]{1, 0, 0, 0, 2, 0};
			break;
		case 504:
			baseStat = new int[]{1, 0, 0, 0, 2, 1};
			break;
		case 505:
			baseStat = new int[]{2, 0, 0, 0, 1, 0};
			break;
		case 512:
			baseStat = new int[]{2, 0, 0, 0, 2, 3};
			break;
		case 513:
			baseStat = new int[]{2, 0, 0, 2, 2, 0};
			break;
		case 514:
			baseStat = new int[]{0, 0, 0, 2, 2, 3};
			break;
		case 515:
			baseStat = new int[]{1, 0, 0, 0, 3, 3};
			break;
		case 516:
			baseStat = new int[]{1, 0, 3, 0, 3, 0};
			break;
		case 517:
			baseStat = new int[]{1, 0, 2, 0, 3, 0};
			break;
		case 518:
			baseStat = new int[]{0, 0, 0, 2, 3, 3};
			break;
		case 519:
			baseStat = new int[]{0, 0, 0, 4, 3, 1};
			break;
		case 520:
			baseStat = new int[]{0, 0, 0, 2, 3, 3};
			break;
		case 521:
			baseStat = new int[]{1, 0, 3, 0, 3, 0};
			break;
		case 522:
			baseStat = new int[]{1, 0, 2, 2, 3, 0};
			break;
		case 523:
			baseStat = new int[]{1, 4, 0, 0, 3, 0};
			break;
		case 524:
			baseStat = new int[]{3, 0, 0, 0, 3, 3};
			break;
		case 525:
			baseStat = new int[]{1, 4, 0, 0, 3, 0};
			break;
		case 526:
			baseStat = new int[]{3, 0, 0, 3, 3, 0};
			break;
		case 527:
			baseStat = new int[]{2, 0, 3, 0, 3, 0};
			break;
		case 528:
			baseStat = new int[]{2, 0, 3, 0, 3, 0};
			break;
		case 529:
			baseStat = new int[]{2, 0, 0, 0, 3, 2};
			break;
		// Ids 546 and 549 share {5, 0, 0, 0, 5, 0}. Ids 530 to 545 have no case.
		case 546:
			baseStat = new int[]{5, 0, 0, 0, 5, 0};
			break;
		case 547:
			baseStat = new int[]{0, 0, 0, 4, 4, 0};
			break;
		case 548:
			baseStat = new int[]{2, 0, 0, 2, 2, 1};
			break;
		case 549:
			baseStat = new int[]{5, 0, 0, 0, 5, 0};
			break;
		// Ids 550 to 555 repeat, pair for pair, as 556 to 561. For example, both 552 and 558
		// return {2, 0, 0, 0, 2, 1}.
		case 550:
			baseStat = new int[]{1, 0, 0, 0, 1, 1};
			break;
		case 551:
			baseStat = new int[]{0, 0, 0, 1, 1, 2};
			break;
		case 552:
			baseStat = new int[]{2, 0, 0, 0, 2, 1};
			break;
		case 553:
			baseStat = new int[]{1, 0, 0, 2, 0, 2};
			break;
		case 554:
			baseStat = new int[]{0, 0, 0, 0, 2, 2};
			break;
		case 555:
			baseStat = new int[]{3, 0, 0, 0, 0, 2};
			break;
		case 556:
			baseStat = new int[]{1, 0, 0, 0, 1, 1};
			break;
		case 557:
			baseStat = new int[]{0, 0, 0, 1, 1, 2};
			break;
		case 558:
			baseStat = new int[]{2, 0, 0, 0, 2, 1};
			break;
		case 559:
			baseStat = new int[]{1, 0, 0, 2, 0, 2};
			break;
		case 560:
			baseStat = new int[]{0, 0, 0, 0, 2, 2};
			break;
		case 561:
			baseStat = new int[]{3, 0, 0, 0, 0, 2};
			break;
		case 562:
			baseStat = new int[]{2, 0, 0, 0, 2, 2};
			break;
		case 563:
			baseStat = new int[]{2, 0, 0, 0, 2, 3};
			break;
		case 564:
			baseStat = new int[]{2, 0, 0, 0, 2, 2};
			break;
		case 565:
			baseStat = new int[]{0, 0, 0, 2, 2, 2};
			break;
		case 566:
			baseStat = new int[]{0, 0, 0, 2, 2, 3};
			break;
		case 567:
			baseStat = new int[]{0, 3, 0, 2, 0, 3};
			break;
		case 568:
			baseStat = new int[]{2, 0, 0, 0, 3, 2};
			break;
		case 569:
			baseStat = new int[]{2, 0, 0, 0, 3, 2};
			break;
		case 570:
			baseStat = new int[]{2, 0, 0, 0, 3, 3};
			break;
		case 571:
			baseStat = new int[]{2, 0, 0, 4, 0, 2};
			break;
		case 572:
			baseStat = new int[]{2, 0, 0, 2, 0, 3};
			break;
		case 573:
			baseStat = new int[]{2, 0, 0, 2, 0, 3};
			break;
		case 574:
			baseStat = new int[]{0, 0, 0, 0, 3, 3};
			break;
		case 575:
			baseStat = new int[]{0, 3, 0, 0, 1, 3};
			break;
		case 576:
			baseStat = new int[]{0, 0, 0, 0, 3, 3};
			break;
		case 577:
			baseStat = new int[]{3, 0, 0, 1, 1, 3};
			break;
		case 578:
			baseStat = new int[]{3, 0, 0, 1, 1, 3};
			break;
		case 579:
			baseStat = new int[]{3, 0, 0, 1, 1, 3};
			break;
		case 597:
			baseStat = new int[]{0, 0, 0, 4, 2, 2};
			break;
		case 598:
			baseStat = new int[]{0, 0, 0, 4, 2, 2};
			break;
		case 599:
			baseStat = new int[]{5, 0, 0, 0, 0, 5};
			break;
		// Ids 562 and 564 are equal, as are 568 and 569, 572 and 573, 574 and 576, and 577 through
		// 579. The arrays are copied per id rather than shared.
		case 600:
			baseStat = new int[]{1, 1, 1, 0, 0, 0};
			break;
		case 601:
			baseStat = new int[]{2, 1, 0, 0, 0, 0};
			break;
		case 602:
			baseStat = new int[]{2, 0, 1, 0, 0, 0};
			break;
		case 603:
			baseStat = new int[]{1, 0, 0, 1, 1, 1};
			break;
		case 604:
			baseStat = new int[]{1, 0, 0, 1, 0, 2};
			break;
		case 605:
			baseStat = new int[]{1, 0, 0, 1, 2, 1};
			break;
		case 612:
			baseStat = new int[]{2, 1, 3, 0, 0, 0};
			break;
		case 613:
			baseStat = new int[]{2, 3, 1, 0, 0, 0};
			break;
		case 614:
			baseStat = new int[]{2, 1, 3, 0, 0, 0};
			break;
		case 615:
			baseStat = new int[]{3, 2, 1, 0, 0, 0};
			break;
		case 616:
			baseStat = new int[]{3, 2, 0, 1, 0, 0};
			break;
		case 617:
			baseStat = new int[]{3, 2, 0, 0, 1, 0};
			break;
		case 618:
			baseStat = new int[]{3, 1, 2, 0, 0, 0};
			break;
		case 619:
			baseStat = new int[]{3, 0, 2, 1, 0, 0};
			break;
		case 620:
			baseStat = new int[]{3, 0, 2, 0, 0, 1};
			break;
		case 621:
			baseStat = new int[]{2, 0, 0, 2, 0, 2};
			break;
		case 622:
			baseStat = new int[]{2, 0, 0, 2, 2, 0};
			break;
		case 623:
			baseStat = new int[]{2, 0, 0, 0, 2, 2};
			break;
		case 624:
			baseStat = new int[]{2, 0, 0, 2, 0, 2};
			break;
		case 625:
			baseStat = new int[]{0, 2, 0, 2, 0, 2};
			break;
		case 626:
			baseStat = new int[]{0, 0, 2, 2, 0, 2};
			break;
		case 627:
			baseStat = new int[]{2, 0, 0, 0, 3, 1};
			break;
		case 628:
			baseStat = new int[]{2, 0, 0, 1, 3, 0};
			break;
		case 629:
			baseStat = new int[]{2, 2, 0, 0, 0, 2};
			break;
		// Id 648 stands alone between 629 and 700. Every id from 630 to 647 and from 649 to 699
		// returns zeros.
		case 648:
			baseStat = new int[]{3, 1, 1, 1, 1, 1};
			break;
		// Ids 700 to 711 hold the same arrays as ids 800 to 811, in the same order. For example,
		// 703 and 803 both give {2, 0, 1, 0, 2, 1}. The runs part at 712 versus 812, which differ.
		case 700:
			baseStat = new int[]{1, 2, 1, 0, 0, 0};
			break;
		case 701:
			baseStat = new int[]{2, 0, 2, 1, 0, 0};
			break;
		case 702:
			baseStat = new int[]{1, 0, 2, 2, 0, 0};
			break;
		case 703:
			baseStat = new int[]{2, 0, 1, 0, 2, 1};
			break;
		case 704:
			baseStat = new int[]{2, 2, 0, 1, 0, 0};
			break;
		case 705:
			baseStat = new int[]{1, 0, 0, 2, 1, 2};
			break;
		case 706:
			baseStat = new int[]{1, 1, 2, 0, 2, 0};
			break;
		case 707:
			baseStat = new int[]{3, 2, 0, 0, 0, 0};
			break;
		case 708:
			baseStat = new int[]{1, 2, 0, 0, 2, 0};
			break;
		case 709:
			baseStat = new int[]{1, 0, 2, 2, 0, 1};
			break;
		case 710:
			baseStat = new int[]{1, 2, 2, 2, 0, 0};
			break;
		case 711:
			baseStat = new int[]{1, 0, 0, 0, 2, 2};
			break;
		// Ids 712, 713 and 714 each put 3 in two adjacent slots and 1 in the other four, for a
		// total of 10 each: slots 0–1, then 2–3, then 4–5.
		case 712:
			baseStat = new int[]{3, 3, 1, 1, 1, 1};
			break;
		case 713:
			baseStat = new int[]{1, 1, 3, 3, 1, 1};
			break;
		case 714:
			baseStat = new int[]{1, 1, 1, 1, 3, 3};
			break;
		case 725:
			baseStat = new int[]{1, 0, 2, 2, 0, 1};
			break;
		case 726:
			baseStat = new int[]{3, 1, 1, 2, 0, 1};
			break;
		// After 726 the table skips to 730. Ids 715 to 724 and 727 to 729 return zeros.
		case 730:
			baseStat = new int[]{0, 5, 0, 0, 0, 0};
			break;
		case 731:
			baseStat = new int[]{0, 0, 0, 4, 4, 0};
			break;
		case 732:
			baseStat = new int[]{0, 0, 0, 4, 0, 4};
			break;
		case 733:
			baseStat = new int[]{3, 3, 3, 3, 3, 3};
			break;
		case 734:
			baseStat = new int[]{0, 0, 0, 4, 0, 4};
			break;
		case 735:
			baseStat = new int[]{7, 2, 0, 2, 0, 0};
			break;
		case 736:
			baseStat = new int[]{0, 0, 5, 0, 0, 0};
			break;
		case 737:
			baseStat = new int[]{0, 5, 0, 0, 0, 0};
			break;
		case 738:
			baseStat = new int[]{0, 0, 0, 0, 4, 4};
			break;
		// Id 739 puts 7 in slot 4 alone. Together with slot 0 of id 735, this is the largest
		// single value in the table.
		case 739:
			baseStat = new int[]{0, 0, 0, 0, 7, 0};
			break;
		// Ids 750 to 785 match ids 850 to 885 one for one. For example, 763 and 863 both return
		// {5, 3, 0, 3, 0, 2}. An edit to one of these arrays needs the same edit at the id 100
		// higher to keep the two runs equal.
		case 750:
			baseStat = new int[]{2, 3, 2, 0, 3, 3};
			break;
		case 751:
			baseStat = new int[]{2, 3, 3, 0, 0, 3};
			break;
		case 752:
			baseStat = new int[]{3, 4, 2, 0, 0, 2};
			break;
		case 753:
			baseStat = new int[]{2, 0, 3, 4, 0, 0};
			break;
		case 754:
			baseStat = new int[]{2, 0, 3, 2, 3, 1};
			break;
		case 755:
			baseStat = new int[]{3, 0, 3, 2, 0, 3};
			break;
		case 756:
			baseStat = new int[]{2, 0, 3, 3, 0, 3};
			break;
		case 757:
			baseStat = new int[]{2, 3, 3, 3, 0, 0};
			break;
		case 758:
			baseStat = new int[]{2, 0, 3, 3, 3, 0};
			break;
		case 759:
			baseStat = new int[]{1, 0, 3, 4, 3, 2};
			break;
		case 760:
			baseStat = new int[]{1, 3, 0, 0, 4, 0};
			break;
		case 761:
			baseStat = new int[]{1, 0, 3, 0, 2, 4};
			break;
		case 762:
			baseStat = new int[]{3, 3, 0, 2, 0, 3};
			break;
		case 763:
			baseStat = new int[]{5, 3, 0, 3, 0, 2};
			break;
		case 764:
			baseStat = new int[]{3, 3, 0, 2, 3, 0};
			break;
		case 765:
			baseStat = new int[]{2, 0, 0, 3, 3, 3};
			break;
		case 766:
			baseStat = new int[]{2, 3, 0, 3, 2, 3};
			break;
		case 767:
			baseStat = new int[]{2, 0, 3, 3, 2, 3};
			break;
		case 768:
			baseStat = new int[]{2, 2, 3, 3, 3, 0};
			break;
		case 769:
			baseStat = new int[]{2, 2, 3, 0, 3, 3};
			break;
		case 770:
			baseStat = new int[]{2, 3, 3, 0, 3, 0};
			break;
		case 771:
			baseStat = new int[]{5, 3, 0, 0, 0, 3};
			break;
		case 772:
			baseStat = new int[]{5, 3, 3, 0, 0, 0};
			break;
		case 773:
			baseStat = new int[]{5, 3, 0, 4, 0, 0};
			break;
		case 774:
			baseStat = new int[]{1, 3, 3, 3, 3, 0};
			break;
		case 775:
			baseStat = new int[]{2, 3, 0, 0, 3, 3};
			break;
		case 776:
			baseStat = new int[]{2, 4, 0, 1, 4, 0};
			break;
		case 777:
			baseStat = new int[]{2, 3, 3, 3, 0, 2};
			break;
		case 778:
			baseStat = new int[]{4, 0, 3, 3, 3, 0};
			break;
		case 779:
			baseStat = new int[]{3, 0, 3, 3, 0, 3};
			break;
		case 780:
			baseStat = new int[]{2, 3, 3, 3, 0, 2};
			break;
		case 781:
			baseStat = new int[]{4, 0, 3, 3, 3, 0};
			break;
		case 782:
			baseStat = new int[]{3, 0, 3, 3, 0, 3};
			break;
		case 783:
			baseStat = new int[]{3, 3, 0, 0, 3, 3};
			break;
		case 784:
			baseStat = new int[]{3, 0, 3, 0, 3, 3};
			break;
		case 785:
			baseStat = new int[]{3, 0, 0, 3, 3, 3};
			break;
		// The 800 series opens with the copy of 700 to 711 described above. Ids 786 to 799 before
		// it have no case.
		case 800:
			baseStat = new int[]{1, 2, 1, 0, 0, 0};
			break;
		case 801:
			baseStat = new int[]{2, 0, 2, 1, 0, 0};
			break;
		case 802:
			baseStat = new int[]{1, 0, 2, 2, 0, 0};
			break;
		case 803:
			baseStat = new int[]{2, 0, 1, 0, 2, 1};
			break;
		case 804:
			baseStat = new int[]{2, 2, 0, 1, 0, 0};
			break;
		case 805:
			baseStat = new int[]{1, 0, 0, 2, 1, 2};
			break;
		case 806:
			baseStat = new int[]{1, 1, 2, 0, 2, 0};
			break;
		case 807:
			baseStat = new int[]{3, 2, 0, 0, 0, 0};
			break;
		case 808:
			baseStat = new int[]{1, 2, 0, 0, 2, 0};
			break;
		case 809:
			baseStat = new int[]{1, 0, 2, 2, 0, 1};
			break;
		case 810:
			baseStat = new int[]{1, 2, 2, 2, 0, 0};
			break;
		case 811:
			baseStat = new int[]{1, 0, 0, 0, 2, 2};
			break;
		// Id 812 gives {3, 2, 2, 2, 2, 2}, a total of 13, where 712 gives {3, 3, 1, 1, 1, 1}, a
		// total of 10.
		case 812:
			baseStat = new int[]{3, 2, 2, 2, 2, 2};
			break;
		// Ids 830 and 832 match 730 and 738, and 831 matches 731. Ids 833 to 838 are unlisted.
		case 830:
			baseStat = new int[]{0, 5, 0, 0, 0, 0};
			break;
		case 831:
			baseStat = new int[]{0, 0, 0, 4, 4, 0};
			break;
		case 832:
			baseStat = new int[]{0, 0, 0, 0, 4, 4};
			break;
		// Id 839 gives {5, 0, 0, 0, 5, 2} and has no counterpart at 739. Ids 840 to 849 return
		// zeros.
		case 839:
			baseStat = new int[]{5, 0, 0, 0, 5, 2};
			break;
		case 850:
			baseStat = new int[]{2, 3, 2, 0, 3, 3};
			break;
		case 851:
			baseStat = new int[]{2, 3, 3, 0, 0, 3};
			break;
		case 852:
			baseStat = new int[]{3, 4, 2, 0, 0, 2};
			break;
		case 853:
			baseStat = new int[]{2, 0, 3, 4, 0, 0};
			break;
		case 854:
			baseStat = new int[]{2, 0, 3, 2, 3, 1};
			break;
		case 855:
			baseStat = new int[]{3, 0, 3, 2, 0, 3};
			break;
		case 856:
			baseStat = new int[]{2, 0, 3, 3, 0, 3};
			break;
		case 857:
			baseStat = new int[]{2, 3, 3, 3, 0, 0};
			break;
		case 858:
			baseStat = new int[]{2, 0, 3, 3, 3, 0};
			break;
		case 859:
			baseStat = new int[]{1, 0, 3, 4, 3, 2};
			break;
		case 860:
			baseStat = new int[]{1, 3, 0, 0, 4, 0};
			break;
		case 861:
			baseStat = new int[]{1, 0, 3, 0, 2, 4};
			break;
		case 862:
			baseStat = new int[]{3, 3, 0, 2, 0, 3};
			break;
		case 863:
			baseStat = new int[]{5, 3, 0, 3, 0, 2};
			break;
		case 864:
			baseStat = new int[]{3, 3, 0, 2, 3, 0};
			break;
		case 865:
			baseStat = new int[]{2, 0, 0, 3, 3, 3};
			break;
		case 866:
			baseStat = new int[]{2, 3, 0, 3, 2, 3};
			break;
		case 867:
			baseStat = new int[]{2, 0, 3, 3, 2, 3};
			break;
		case 868:
			baseStat = new int[]{2, 2, 3, 3, 3, 0};
			break;
		case 869:
			baseStat = new int[]{2, 2, 3, 0, 3, 3};
			break;
		case 870:
			baseStat = new int[]{2, 3, 3, 0, 3, 0};
			break;
		case 871:
			baseStat = new int[]{5, 3, 0, 0, 0, 3};
			break;
		case 872:
			baseStat = new int[]{5, 3, 3, 0, 0, 0};
			break;
		case 873:
			baseStat = new int[]{5, 3, 0, 4, 0, 0};
			break;
		case 874:
			baseStat = new int[]{1, 3, 3, 3, 3, 0};
			break;
		case 875:
			baseStat = new int[]{2, 3, 0, 0, 3, 3};
			break;
		case 876:
			baseStat = new int[]{2, 4, 0, 1, 4, 0};
			break;
		case 877:
			baseStat = new int[]{2, 3, 3, 3, 0, 2};
			break;
		case 878:
			baseStat = new int[]{4, 0, 3, 3, 3, 0};
			break;
		case 879:
			baseStat = new int[]{3, 0, 3, 3, 0, 3};
			break;
		case 880:
			baseStat = new int[]{2, 3, 3, 3, 0, 2};
			break;
		case 881:
			baseStat = new int[]{4, 0, 3, 3, 3, 0};
			break;
		case 882:
			baseStat = new int[]{3, 0, 3, 3, 0, 3};
			break;
		case 883:
			baseStat = new int[]{3, 3, 0, 0, 3, 3};
			break;
		case 884:
			baseStat = new int[]{3, 0, 3, 0, 3, 3};
			break;
		case 885:
			baseStat = new int[]{3, 0, 0, 3, 3, 3};
			break;
		// The last run is 900 to 905. Any id above 905, below 300 or negative reaches the default
		// branch.
		case 900:
			baseStat = new int[]{1, 2, 1, 0, 0, 0};
			break;
		case 901:
			baseStat = new int[]{1, 0, 0, 1, 2, 1};
			break;
		case 902:
			baseStat = new int[]{1, 0, 0, 0, 1, 2};
			break;
		case 903:
			baseStat = new int[]{0, 2, 2, 1, 0, 0};
			break;
		case 904:
			baseStat = new int[]{2, 0, 2, 1, 0, 0};
			break;
		case 905:
			baseStat = new int[]{1, 2, 0, 1, 0, 0};
			break;
		// Every unlisted id ends here with a fresh array of six zeros. The length matches every
		// listed entry, so callers can index slots 0 to 5 without a bounds check whatever id they
		// pass.
		default:
			baseStat = new int[6];
			break;
		}
		// The array returned is always one built by the branch that ran, so no array is shared
		// between two calls.
		return baseStat;
	}
	
	/// <summary>
	/// Maps ids 0 through 14 to class display names; "Bounty Hunter" is the only one with a space.
	/// Unlike GetStatName, numbering starts at 0, so the two methods use different base indexes.
	/// </summary>
	private string GetClassName(int id) {
		// With no default case, this starting value is what an id such as 15 or -1 returns: an
		// empty string.
		string className = string.Empty;
		switch (id) {
		case 0:
			className = "Enforcer";
			break;
		case 1:
			className = "Gunner";
			break;
		case 2:
			className = "Machinist";
			break;
		case 3:
			className = "Darkmage";
			break;
		case 4:
			className = "Aethermage";
			break;
		case 5:
			className = "Blademaster";
			break;
		case 6:
			className = "Dragoon";
			break;
		case 7:
			className = "Spellblade";
			break;
		case 8:
			className = "Aetherknight";
			break;
		case 9:
			className = "Bounty Hunter";
			break;
		case 10:
			className = "Gunmage";
			break;
		case 11:
			className = "Commander";
			break;
		case 12:
			className = "Datamancer";
			break;
		case 13:
			className = "Alchemist";
			break;
		case 14:
			className = "Arcanist";
			break;
		}
		// Exactly one assignment happens for ids 0 to 14 and none otherwise, so the result is
		// either one of fifteen names or the empty string.
		return className;
	}
	
	/// <summary>
	/// Derives an id by adding a fixed 100, with no table or range check. For example, 0 gives 100
	/// and 14 gives 114. Near int.MaxValue, the sum wraps to a negative number in C#'s default
	/// unchecked context instead of throwing.
	/// </summary>
	private int GetEmblemID(int id) {
		return id + 100;
	}
}
