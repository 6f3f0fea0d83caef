/*
 * Maps a filing-cabinet entity code and a screen number to that screen's label text. The entity
 * string selects one of six blocks: ACTION, ADDRESS, FACILITY, NAME, REQUEST or PROVIDER. Within
 * the block, a run of independent comparisons assigns the label for the matching number. The
 * result starts as an empty string and stays empty when the entity or the number matches nothing,
 * so unknown input yields "" rather than an error. No database or shared state is involved.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Web;
using Sybase.PowerBuilder.DB;


    /// <summary>
    /// Holds a single static method, with no fields or instance state.
    /// </summary>
    [PBGroupAttribute("f_rs_get_scrn_text", PBGroupType.Function, "c:\\devt\\elrilin\\belnenor\\elrilin_ws_common.pbl", null)]
    public class c__f_rs_get_scrn_text : PBFunction_Object
    {
        /// <summary>
        /// Screen numbers are per entity, not global: screen 2 is "Workflow" for ACTION, "Names"
        /// for ADDRESS and "Other Data" for FACILITY, so a number alone does not identify a screen.
        /// The valid ranges are 1 to 16 for ACTION, 1 to 26 for ADDRESS, 1 to 11 for FACILITY, 1 to
        /// 20 for NAME, 1 to 23 for REQUEST and 1 to 8 for PROVIDER.
        /// </summary>
        [PBFunctionAttribute("f_rs_get_scrn_text", PBModifier.Public, PBFunctionType.PBStatic)]
        public static PBString f_rs_get_scrn_text(PBString a_entity, PBInt a_screen)
        {
            PBInt wScreen = PBInt.DefaultValue;
            PBString wFilingCabinet = PBString.DefaultValue;
            PBString wScrnName = PBString.DefaultValue;
            // The arguments are copied into locals, and only the locals are compared below.
            wFilingCabinet = a_entity;
            wScreen = a_screen;
            // The empty string is the default result, and every branch below only overwrites it.
            // An unknown entity such as "PROVIDERS", or a number outside the block's range such as
            // PROVIDER with 9, returns "".
            wScrnName = new PBString("");
            // added support for ACTION filing cabinet
            if ((bool)(wFilingCabinet == new PBString("ACTION")))
            {
                // Each test is a separate if rather than an else-if chain, so every comparison
                // runs, but only one can match because the number equals at most one constant.
                // Example: ("ACTION", 3) fails the tests for 1 and 2, sets "Attachments" at 3, and
                // the tests for 4 to 16 leave it unchanged.
                if ((bool)(wScreen == new PBInt(1)))
                {
                    wScrnName = new PBString("General");
                }
                if ((bool)(wScreen == new PBInt(2)))
                {
                    wScrnName = new PBString("Workflow");
                }
                if ((bool)(wScreen == new PBInt(3)))
                {
                    wScrnName = new PBString("Attachments");
                }
                if ((bool)(wScreen == new PBInt(4)))
                {
                    wScrnName = new PBString("Notifications");
                }
                // Audit and Storyboard appear under every entity, but at different numbers. Audit
                // is 5 for ACTION, 12 for ADDRESS, 8 for FACILITY, NAME and REQUEST, and 7 for
                // PROVIDER.
                if ((bool)(wScreen == new PBInt(5)))
                {
                    wScrnName = new PBString("Audit");
                }
                if ((bool)(wScreen == new PBInt(6)))
                {
                    wScrnName = new PBString("Viewed By");
                }
                if ((bool)(wScreen == new PBInt(7)))
                {
                    wScrnName = new PBString("Event List");
                }
                if ((bool)(wScreen == new PBInt(8)))
                {
                    wScrnName = new PBString("Comments");
                }
                if ((bool)(wScreen == new PBInt(9)))
                {
                    // ACTION numbers 10 to 12 carry Response, Suspend and Reassign, the same
                    // labels REQUEST holds at 15 to 17. The two tables use different numbers for
                    // them, so they cannot share one mapping.
                    wScrnName = new PBString("Officer Involved");
                }
                if ((bool)(wScreen == new PBInt(10)))
                {
                    wScrnName = new PBString("Response");
                }
                if ((bool)(wScreen == new PBInt(11)))
                {
                    wScrnName = new PBString("Suspend");
                }
                if ((bool)(wScreen == new PBInt(12)))
                {
                    wScrnName = new PBString("Reassign");
                }
                if ((bool)(wScreen == new PBInt(13)))
                {
                    wScrnName = new PBString("Storyboard");
                }
                if ((bool)(wScreen == new PBInt(14)))
                {
                    wScrnName = new PBString("Defined Fields");
                }
                if ((bool)(wScreen == new PBInt(15)))
                {
                    wScrnName = new PBString("Documents");
                }
                if ((bool)(wScreen == new PBInt(16)))
                {
                    // 16 is the highest ACTION screen. "Map View" sits at 16 here, 19 under
                    // ADDRESS and 21 under REQUEST, and has no entry for the other three entities.
                    wScrnName = new PBString("Map View");
                }
            }
            /**** Also adding look-up for Map fields ( #19 )
            ****/
            if ((bool)(wFilingCabinet == new PBString("ADDRESS")))
            {
                // The entity blocks are tested one after another rather than as alternatives. The
                // entity string can equal only one of the six constants, so at most one block
                // assigns.
                if ((bool)(wScreen == new PBInt(1)))
                {
                    wScrnName = new PBString("General");
                }
                if ((bool)(wScreen == new PBInt(2)))
                {
                    wScrnName = new PBString("Names");
                }
                if ((bool)(wScreen == new PBInt(3)))
                {
                    wScrnName = new PBString("Requests");
                }
                if ((bool)(wScreen == new PBInt(4)))
                {
                    wScrnName = new PBString("Attachments");
                }
                if ((bool)(wScreen == new PBInt(5)))
                {
                    // Labels are fixed to their numbers. Placing a new screen in the middle of a
                    // block means renumbering every later test, which changes the label returned
                    // for each of those numbers.
                    wScrnName = new PBString("Bin Services");
                }
                if ((bool)(wScreen == new PBInt(6)))
                {
                    wScrnName = new PBString("Bin To Charge");
                }
                if ((bool)(wScreen == new PBInt(7)))
                {
                    wScrnName = new PBString("Bin Charges");
                }
                if ((bool)(wScreen == new PBInt(8)))
                {
                    wScrnName = new PBString("Bin Changes");
                }
                if ((bool)(wScreen == new PBInt(9)))
                {
                    wScrnName = new PBString("Viewed By");
                }
                if ((bool)(wScreen == new PBInt(10)))
                {
                    wScrnName = new PBString("Officers");
                }
                if ((bool)(wScreen == new PBInt(11)))
                {
                    wScrnName = new PBString("Notes");
                }
                if ((bool)(wScreen == new PBInt(12)))
                {
                    wScrnName = new PBString("Audit");
                }
                if ((bool)(wScreen == new PBInt(13)))
                {
                    wScrnName = new PBString("Storyboard");
                }
                if ((bool)(wScreen == new PBInt(14)))
                {
                    wScrnName = new PBString("Events");
                }
                if ((bool)(wScreen == new PBInt(15)))
                {
                    wScrnName = new PBString("Documents");
                }
                if ((bool)(wScreen == new PBInt(16)))
                {
                    wScrnName = new PBString("Other Data");
                }
                if ((bool)(wScreen == new PBInt(17)))
                {
                    wScrnName = new PBString("Facility");
                }
                if ((bool)(wScreen == new PBInt(18)))
                {
                    wScrnName = new PBString("Owners");
                }
                if ((bool)(wScreen == new PBInt(19)))
                {
                    // ADDRESS keeps Map View at 19 and places Associations through Notices at 20
                    // to 26 after it.
                    wScrnName = new PBString("Map View");
                }
                // Added check for fields on Association Screen
                if ((bool)(wScreen == new PBInt(20)))
                {
                    wScrnName = new PBString("Associations");
                }
                if ((bool)(wScreen == new PBInt(21)))
                {
                    wScrnName = new PBString("Property");
                }
                if ((bool)(wScreen == new PBInt(22)))
                {
                    wScrnName = new PBString("Attributes");
                }
                if ((bool)(wScreen == new PBInt(23)))
                {
                    wScrnName = new PBString("Alias");
                }
                if ((bool)(wScreen == new PBInt(24)))
                {
                    wScrnName = new PBString("Memos");
                }
                if ((bool)(wScreen == new PBInt(25)))
                {
                    wScrnName = new PBString("Themes");
                }
                if ((bool)(wScreen == new PBInt(26)))
                {
                    // 26 is the last ADDRESS screen; 27 and above return the empty default.
                    wScrnName = new PBString("Notices");
                }
            }
            if ((bool)(wFilingCabinet == new PBString("FACILITY")))
            {
                // Other Data is 2 here and under REQUEST, but 16 under ADDRESS and 14 under NAME.
                if ((bool)(wScreen == new PBInt(1)))
                {
                    wScrnName = new PBString("General");
                }
                if ((bool)(wScreen == new PBInt(2)))
                {
                    wScrnName = new PBString("Other Data");
                }
                if ((bool)(wScreen == new PBInt(3)))
                {
                    wScrnName = new PBString("Requests");
                }
                if ((bool)(wScreen == new PBInt(4)))
                {
                    wScrnName = new PBString("Attachments");
                }
                if ((bool)(wScreen == new PBInt(5)))
                {
                    wScrnName = new PBString("Viewed By");
                }
                if ((bool)(wScreen == new PBInt(6)))
                {
                    wScrnName = new PBString("Officers");
                }
                if ((bool)(wScreen == new PBInt(7)))
                {
                    wScrnName = new PBString("Notes");
                }
                if ((bool)(wScreen == new PBInt(8)))
                {
                    wScrnName = new PBString("Audit");
                }
                if ((bool)(wScreen == new PBInt(9)))
                {
                    wScrnName = new PBString("Storyboard");
                }
                if ((bool)(wScreen == new PBInt(10)))
                {
                    wScrnName = new PBString("Events");
                }
                if ((bool)(wScreen == new PBInt(11)))
                {
                    // 11 is the highest FACILITY number. Unlike ADDRESS and NAME, this block has
                    // no Associations, Alias or Notices screens.
                    wScrnName = new PBString("Documents");
                }
            }
            if ((bool)(wFilingCabinet == new PBString("NAME")))
            {
                // NAME shares the trailing group Associations, Attributes, Alias, Memos, Themes,
                // Notices with ADDRESS. Here they sit at 15 to 20; under ADDRESS they sit at 20
                // and 22 to 26, because ADDRESS has Property at 21.
                if ((bool)(wScreen == new PBInt(1)))
                {
                    wScrnName = new PBString("General");
                }
                if ((bool)(wScreen == new PBInt(2)))
                {
                    wScrnName = new PBString("Addresses");
                }
                if ((bool)(wScreen == new PBInt(3)))
                {
                    wScrnName = new PBString("Requests");
                }
                if ((bool)(wScreen == new PBInt(4)))
                {
                    wScrnName = new PBString("Attachments");
                }
                if ((bool)(wScreen == new PBInt(5)))
                {
                    wScrnName = new PBString("Viewed By");
                }
                if ((bool)(wScreen == new PBInt(6)))
                {
                    wScrnName = new PBString("Officers");
                }
                if ((bool)(wScreen == new PBInt(7)))
                {
                    wScrnName = new PBString("Notifications");
                }
                if ((bool)(wScreen == new PBInt(8)))
                {
                    wScrnName = new PBString("Audit");
                }
                if ((bool)(wScreen == new PBInt(9)))
                {
                    wScrnName = new PBString("Storyboard");
                }
                if ((bool)(wScreen == new PBInt(10)))
                {
                    // "Officer Detail" at 10 exists only under NAME.
                    wScrnName = new PBString("Officer Detail");
                }
                if ((bool)(wScreen == new PBInt(11)))
                {
                    wScrnName = new PBString("Events");
                }
                if ((bool)(wScreen == new PBInt(12)))
                {
                    wScrnName = new PBString("Documents");
                }
                if ((bool)(wScreen == new PBInt(13)))
                {
                    wScrnName = new PBString("Notes");
                }
                if ((bool)(wScreen == new PBInt(14)))
                {
                    wScrnName = new PBString("Other Data");
                }
                // Added check for fields on Association Screen
                if ((bool)(wScreen == new PBInt(15)))
                {
                    wScrnName = new PBString("Associations");
                }
                if ((bool)(wScreen == new PBInt(16)))
                {
                    wScrnName = new PBString("Attributes");
                }
                if ((bool)(wScreen == new PBInt(17)))
                {
                    wScrnName = new PBString("Alias");
                }
                if ((bool)(wScreen == new PBInt(18)))
                {
                    wScrnName = new PBString("Memos");
                }
                if ((bool)(wScreen == new PBInt(19)))
                {
                    wScrnName = new PBString("Themes");
                }
                if ((bool)(wScreen == new PBInt(20)))
                {
                    wScrnName = new PBString("Notices");
                }
            }
            /**** Also adding look-up for Map fields ( #21 )
            ****/
            if ((bool)(wFilingCabinet == new PBString("REQUEST")))
            {
                // REQUEST is the only entity with Customer, Work Orders, Linked, Summary,
                // HardWaste and Case Documents screens.
                if ((bool)(wScreen == new PBInt(1)))
                {
                    wScrnName = new PBString("General");
                }
                if ((bool)(wScreen == new PBInt(2)))
                {
                    wScrnName = new PBString("Other Data");
                }
                if ((bool)(wScreen == new PBInt(3)))
                {
                    wScrnName = new PBString("Customer");
                }
                if ((bool)(wScreen == new PBInt(4)))
                {
                    wScrnName = new PBString("Workflow");
                }
                if ((bool)(wScreen == new PBInt(5)))
                {
                    wScrnName = new PBString("Actions");
                }
                if ((bool)(wScreen == new PBInt(6)))
                {
                    wScrnName = new PBString("Attachments");
                }
                if ((bool)(wScreen == new PBInt(7)))
                {
                    wScrnName = new PBString("Notifications");
                }
                if ((bool)(wScreen == new PBInt(8)))
                {
                    wScrnName = new PBString("Audit");
                }
                if ((bool)(wScreen == new PBInt(9)))
                {
                    wScrnName = new PBString("Work Orders");
                }
                if ((bool)(wScreen == new PBInt(10)))
                {
                    wScrnName = new PBString("Linked");
                }
                if ((bool)(wScreen == new PBInt(11)))
                {
                    wScrnName = new PBString("Viewed By");
                }
                if ((bool)(wScreen == new PBInt(12)))
                {
                    wScrnName = new PBString("Event List");
                }
                if ((bool)(wScreen == new PBInt(13)))
                {
                    wScrnName = new PBString("Comments");
                }
                if ((bool)(wScreen == new PBInt(14)))
                {
                    wScrnName = new PBString("Officers Involved");
                }
                if ((bool)(wScreen == new PBInt(15)))
                {
                    wScrnName = new PBString("Response");
                }
                if ((bool)(wScreen == new PBInt(16)))
                {
                    wScrnName = new PBString("Suspend");
                }
                if ((bool)(wScreen == new PBInt(17)))
                {
                    wScrnName = new PBString("Reassign");
                }
                if ((bool)(wScreen == new PBInt(18)))
                {
                    wScrnName = new PBString("Documents");
                }
                if ((bool)(wScreen == new PBInt(19)))
                {
                    wScrnName = new PBString("Storyboard");
                }
                if ((bool)(wScreen == new PBInt(20)))
                {
                    wScrnName = new PBString("Summary");
                }
                if ((bool)(wScreen == new PBInt(21)))
                {
                    wScrnName = new PBString("Map View");
                }
                // Example: ("REQUEST", 22) fails every earlier entity test, enters this block and
                // sets "HardWaste". The same number under ACTION, whose range ends at 16, returns
                // "".
                if ((bool)(wScreen == new PBInt(22)))
                {
                    wScrnName = new PBString("HardWaste");
                }
                if ((bool)(wScreen == new PBInt(23)))
                {
                    // 23 is the highest REQUEST number, and the largest of any entity except
                    // ADDRESS's 26.
                    wScrnName = new PBString("Case Documents");
                }
            }
            // PROVIDER has eight screens and is the only block where Officers comes directly after
            // General, at 2.
            if ((bool)(wFilingCabinet == new PBString("PROVIDER")))
            {
                if ((bool)(wScreen == new PBInt(1)))
                {
                    wScrnName = new PBString("General");
                }
                if ((bool)(wScreen == new PBInt(2)))
                {
                    wScrnName = new PBString("Officers");
                }
                if ((bool)(wScreen == new PBInt(3)))
                {
                    wScrnName = new PBString("Requests");
                }
                if ((bool)(wScreen == new PBInt(4)))
                {
                    wScrnName = new PBString("Actions");
                }
                if ((bool)(wScreen == new PBInt(5)))
                {
                    wScrnName = new PBString("Notifications");
                }
                if ((bool)(wScreen == new PBInt(6)))
                {
                    wScrnName = new PBString("Viewed By");
                }
                if ((bool)(wScreen == new PBInt(7)))
                {
                    wScrnName = new PBString("Audit");
                }
                if ((bool)(wScreen == new PBInt(8)))
                {
                    wScrnName = new PBString("Storyboard");
                }
            }
            // Returns whichever assignment ran, or the empty default if none did, with no trimming
            // or case change.
            return wScrnName;
        }
    }

