/*
 * Cases pairs each request validator with one request it must accept, one it must refuse, and the
 * exact number of errors expected for the refused one. A single theory runs every row through the
 * non-generic IValidator. A separate test reads the Dutch messages for each missing password
 * character class.
 */
using FluentValidation;
using ZenvaVan.Shared.Models.API.Requests;
using ZenvaVan.Shared.Models.API.Requests.Validators;
using ZenvaVan.Shared.Models.Authentication.Requests;
using ZenvaVan.Shared.Models.Mappings;

namespace ZenvaVan.Tests.Shared;

// Every validator accepts a filled request and refuses a faulty one with the expected messages.
public class ValidatorTests
{
    /// <summary>
    /// Contains a digit, an uppercase letter, a lowercase letter and a special character, so the
    /// accepted rows pass the password rules.
    /// </summary>
    const string Pw = "Wachtw00rd!";
    static readonly TimeSpan Eight = TimeSpan.FromHours(8), Five = TimeSpan.FromHours(17);

    /// <summary>
    /// dynamic lets one helper set the same member names on both hotspot request types; a misspelt
    /// member would fail only at run time.
    /// </summary>
    static T OpenMondayOnly<T>(T r, TimeSpan start, TimeSpan end) where T : class
    {
        // Monday open from start to end, every other day closed.
        dynamic d = r;
        d.NameNL = "Receptie";
        d.MonStartTimeUtc = start; d.MonEndTimeUtc = end;
        d.IsClosedTue = d.IsClosedWed = d.IsClosedThu = d.IsClosedFri = d.IsClosedSat = d.IsClosedSun = true;
        return r;
    }

    /// <summary>
    /// Each row is validator, valid request, invalid request and error count. For example, the
    /// create-hotspot row opens Monday from 17:00 to 08:00 and expects exactly 1 error, where the
    /// same request opened from 08:00 to 17:00 passes.
    /// </summary>
    public static TheoryData<IValidator, object, object, int> Cases => new()
    {
        { new AddUserRequestValidator(), new AddUserRequest("An", "Berg", "an@example.com", false, [new PlainOrganisation()], Pw, Pw), new AddUserRequest(), 10 },
        { new CallRequestValidator(), new CallRequest("0612345678", "ochtend"), new CallRequest(), 1 },
        { new ChangePasswordRequestValidator(), new ChangePasswordRequest("oud", Pw, Pw), new ChangePasswordRequest("oud", "kort", "kort"), 4 },
        { new CreateEventRequestValidator(), new CreateEventRequest { NameNL = "Bingo", Date = DateTime.UtcNow, StartTimeUtc = Eight, EndTimeUtc = Five },
            new CreateEventRequest { NameNL = "Bingo", Date = DateTime.UtcNow, StartTimeUtc = Five, EndTimeUtc = Eight, HasButtonToExternalSite = true }, 3 },
        { new CreateHotspotGroupRequestValidator(), new CreateHotspotGroupRequest { NameNL = "Sanitair" }, new CreateHotspotGroupRequest(), 1 },
        { new CreateHotspotRequestValidator(), OpenMondayOnly(new CreateHotspotRequest(), Eight, Five), OpenMondayOnly(new CreateHotspotRequest(), Five, Eight), 1 },
        { new CreateOrganisationRequestValidator(), new CreateOrganisationRequest("Camping X", "", "nl-NL"), new CreateOrganisationRequest(" ", "", "nl-NL"), 1 },
        { new LoginRequestValidator(), new LoginRequest("an@example.com", "x"), new LoginRequest("geen-adres", ""), 2 },
        { new RegisterRequestValidator(), new RegisterRequest("An", "Berg", "nl-NL", "an@example.com", Pw, Pw, ["Camping X"], true, true), new RegisterRequest(), 11 },
        { new ResetPasswordRequestValidator(), new ResetPasswordRequest { Email = "an@example.com", Token = "t", NewPassword = Pw, NewConfirmPassword = Pw },
            new ResetPasswordRequest { Email = "geen-adres", Token = "t", NewPassword = "wachtwoord", NewConfirmPassword = "wachtwoord" }, 4 },
        { new SetHotspotGroupPositionRequestValidator(), new SetHotspotGroupPositionRequest(3, 2), new SetHotspotGroupPositionRequest(0, 2), 1 },
        { new SetHotspotPositionRequestValidator(), new SetHotspotPositionRequest(5, 1), new SetHotspotPositionRequest(0, 1), 1 },
        { new UpdateEventRequestValidator(), new UpdateEventRequest { NameNL = "Bingo", Date = DateTime.UtcNow, StartTimeUtc = Eight, EndTimeUtc = Five }, new UpdateEventRequest { Date = DateTime.UtcNow, StartTimeUtc = Eight }, 3 },
        { new UpdateHotspotGroupRequestValidator(), new UpdateHotspotGroupRequest { NameNL = "Sanitair" }, new UpdateHotspotGroupRequest(), 1 },
        { new UpdateHotspotRequestValidator(), OpenMondayOnly(new UpdateHotspotRequest(), Eight, Five), OpenMondayOnly(new UpdateHotspotRequest { HasButtonToExternalSite = true }, Eight, Eight), 3 },
        { new UpdateOrganisationRequestValidator(), new UpdateOrganisationRequest { Name = "Camping X" }, new UpdateOrganisationRequest(), 1 },
        { new UpgradeRequestValidator(), new UpgradeRequest(1, "Camping X", "Ede", "1234 AB", "Weg 1", "0612345678", "an@example.com", "factuur@example.com", 1, 2, 3),
            new UpgradeRequest { CampingName = "Camping X", CampingCity = "Ede", CampingPostalCode = "1234 AB", CampingStreet = "Weg 1", PhoneNumber = "1", EmailContact = "geen-adres" }, 1 },
    };

    [Theory]
    [MemberData(nameof(Cases))]
    public void Validator_AcceptsFilledRequest_AndRefusesFaultyOne(IValidator validator, object valid, object invalid, int errors)
    {
        // Wrapping in ValidationContext<object> lets each typed validator run through IValidator.
        // On failure the joined errors become the assertion message.
        var ok = validator.Validate(new ValidationContext<object>(valid));
        Assert.True(ok.IsValid, string.Join("; ", ok.Errors));
        // Only the count is compared, so the wording of a refused row's messages is not checked
        // here.
        Assert.Equal(errors, validator.Validate(new ValidationContext<object>(invalid)).Errors.Count);
    }

    [Fact]
    public void PasswordRules_NameEachMissingCharacterClass()
    {
        var validator = new RegisterRequestValidator();
        // Every other field is valid, so only password messages come back, in the validator's rule
        // order.
        string[] Messages(string pw) => validator.Validate(new RegisterRequest("An", "Berg", "nl-NL", "an@example.com", pw, pw, ["X"], true, true))
            .Errors.Select(e => e.ErrorMessage).ToArray();

        // wachtwoord! lacks a digit and an uppercase letter; WACHTWOORD1 lacks a lowercase letter
        // and a special character.
        Assert.Equal(["Wachtwoorden moeten een getal bevatten", "Wachtwoorden moeten een hoofdletter bevatten"], Messages("wachtwoord!"));
        Assert.Equal(["Wachtwoorden moeten een kleine letter bevatten", "Wachtwoorden moeten een speciaal teken bevatten"], Messages("WACHTWOORD1"));
    }
}
