/*
 * Calls each web-service wrapper directly with a fixed user, password and company code, against
 * the EvidenceHub service the constructor starts. The tests assert on the returned ServiceResult,
 * the out value and, for updates, on what EvidenceHub recorded or now reports. Each call gets a
 * fresh action from a no-op OpenKit session. Lookups that need an AFSettingsManager get one from
 * DownloadSettings, which round-trips the downloaded settings through a temp folder so the tests
 * see settings as read back from disk. Failure cases use a wrong password or a party that the
 * hub's data rejects, then check the error flags and message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using Dynatrace.OpenKit.API;
using EvidenceHubStandIn;
using FenteRa.SeldaNor.DortaRen;
using FenteRa.SeldaNor.DortaRen.Domain;
using FenteRa.SeldaNor.DortaRen.OpenKit.NoOp;
using FenteRa.SeldaNor.DortaRen.WebServiceWrapper;
using Xunit;

namespace FenteRa.SeldaNor.Tests
{
    /// <summary>
    /// Each web-service wrapper called as its caller calls it, against the evidence hub stand-in
    /// (stubs/EvidenceHub, data in hubdata.xml) at the endpoint of the test App.config.
    /// </summary>
    public class WebServiceTests
    {
        private const string User = "afuser";
        private const string Cocode = "1001";
        /// <summary>
        /// Built once from a plain string through NetworkCredential and shared by every test.
        /// </summary>
        private static readonly SecureString Password = new NetworkCredential(string.Empty, "Secret#1").SecurePassword;

        public WebServiceTests()
        {
            // xUnit builds a new instance per test, so every test runs against a started hub.
            EvidenceHub.Start();
        }

        private static IAction NewAction()
        {
            return new NoOpOpenKit().CreateSession().EnterAction("test");
        }

        // As BelnoNix downloads the settings and the Controls read them back from AFSettings.xml.
        private static AFSettingsManager DownloadSettings(out ServiceResult result)
        {
            AFSettingsManager downloaded;
            // The service's status goes back through result. The returned manager is the one read
            // back from the written file, not the downloaded object itself.
            result = new SettingsService(User, Password, Cocode).CallWebService(out downloaded, NewAction());
            // A unique folder per call, deleted after reading, so concurrent or repeated downloads
            // do not share files.
            string folder = Path.Combine(Path.GetTempPath(), "h2settings" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Assert.True(AFSettingsManager.WriteAFSettingsToXml(downloaded, folder));
            AFSettingsManager settings = AFSettingsManager.ReadAFSettingsFromXml(folder);
            Directory.Delete(folder, true);
            return settings;
        }

        [Fact]
        public void SettingsLookupFillsAValidSettingsManager()
        {
            ServiceResult result;
            AFSettingsManager settings = DownloadSettings(out result);

            Assert.Equal(StatusType.SUCCESS, result.Status);
            // The descriptions must come back in exactly this order.
            Assert.Equal(new[] { "Demand Letter", "Estimate", "Other", "Police Report" },
                settings.GetDocumentTypesByDomain(ApplicationDomain.SUBROGATION, ApplicationSubDomain.LEGACY).Select(o => o.DocumentDescription));
            Assert.Equal("TRS Estimate", settings.CreateDocType("TE").DocumentDescription);
            Assert.Equal("http://127.0.0.1:" + EvidenceHub.Port + "/webdav/", settings.WebDAVUrl);
            // 10485760 is 10 × 1024 × 1024 bytes; the next value, 20971520, is 20 × 1024 × 1024.
            Assert.Equal(10485760, settings.GetMaxSizeByExt(".jpg"));
            Assert.Equal(20971520, settings.MaxEvidenceFileSize);
            // Absent Dynatrace settings read back as a null timeout and an empty application id.
            Assert.Null(settings.DynatraceBeaconTimeout);
            Assert.Equal(string.Empty, settings.DynatraceApplicationId);
        }

        [Fact]
        public void SubroLookupShowsEachCaseFromTheSearchedSideAndRestoresLastAssociation()
        {
            // The previous reference equals the searched one, and the stored association marks
            // 5002. That is why 5002 comes back Selected and 5001 does not.
            var userSettings = new AFUserSettings { PrevCaseReference = "SUB-1001-77" };
            userSettings.PrevCaseAssociations.Add(new SubroCaseAssociation { CaseUniqueId = 5002, IsCaseAssociated = true });
            List<SubroCase> cases;

            ServiceResult result = new SubroMatchingCasesService(User, Password, Cocode, "SUB-1001-77", userSettings).CallWebService(out cases, NewAction());

            Assert.Equal(StatusType.SUCCESS, result.Status);
            // The returned cases are numbered 1 and 2 in this order.
            Assert.Equal(new[] { 1, 2 }, cases.Select(o => o.Id));
            SubroCase demand = cases.Single(o => o.UniqueCaseId == 5001);
            Assert.True(demand.IsDemander());
            Assert.Equal("HARBOR CASUALTY", demand.AdverseCompany);
            Assert.False(demand.Selected);
            SubroCase response = cases.Single(o => o.UniqueCaseId == 5002);
            Assert.False(response.IsDemander());
            Assert.Equal("NW-42", response.AdverseClaimNumber);
            Assert.Equal("JOHN SMITH", response.YourInsured);
            Assert.True(response.Selected);
        }

        [Fact]
        public void ArbLookupByClaimGivesOlfAndTrsRows()
        {
            ServiceResult ignored;
            // The status of the settings download is not checked here, because the lookup's own
            // result is asserted.
            var service = new ArbMatchingCasesService(User, Password, Cocode, "CLM-1001-A", DownloadSettings(out ignored));
            List<ArbitrationCase> cases;

            ServiceResult result = service.CallWebService(out cases, NewAction());

            Assert.Equal(StatusType.SUCCESS, result.Status);
            // CaseRefType and MemberType are read from the service after the call.
            Assert.Equal(CaseReferenceType.CLAIMNUM, service.CaseRefType);
            Assert.Equal(MemberType.TRS, service.MemberType);
            // Sorted by docket because the lookup's order is not part of the check.
            var olf = cases.OfType<OlfArbitrationCase>().OrderBy(o => o.DocketNumber).ToList();
            Assert.Equal(new[] { "A-26000101", "A-26000103" }, olf.Select(o => o.DocketNumber));
            Assert.Equal(OlfArbitrationCase.APPLICANT, olf[0].YourRole);
            Assert.Equal("HC-101", olf[0].AdverseClaimNumber.Single());
            Assert.False(olf[0].MaterialDueDateExpired);
            TrsArbitrationCase trs = cases.OfType<TrsArbitrationCase>().Single();
            Assert.Equal("TRS-500124", trs.AFCaseId);
            Assert.Equal(8101, trs.YourCasePartyId);
            Assert.Equal("NORTHWIND ASSURANCE", trs.AdverseParties.Single().CompanyName);
            // Matches the description the settings give for code TE.
            Assert.Equal("TRS Estimate", trs.PredefinedEvidence.Single().EnumeratedDocTypes);
        }

        [Fact]
        public void DeclaredEvidenceLookupNamesTypesFromSettingsAndPutsReceivedLast()
        {
            ServiceResult ignored;
            List<DeclaredEvidenceItem> items;

            // Docket A-26000101, party "1".
            ServiceResult result = new DeclaredEvidenceService(User, Password, Cocode, "A-26000101", "1", DownloadSettings(out ignored))
                .CallWebService(out items, NewAction());

            Assert.Equal(StatusType.SUCCESS, result.Status);
            Assert.Equal(3, items.Count);
            // The received item is last, as the method name says; the other two items are only
            // counted.
            Assert.Equal(9003, items.Last().DeclaredEvidenceId);
            Assert.Equal(DocumentReceivedType.Yes, items.Last().DocumentReceived);
            DeclaredEvidenceItem estimate = items.Single(o => o.DeclaredEvidenceId == 9001);
            Assert.Equal("Arbitration Estimate", estimate.EvidenceType.DocumentDescription);
            Assert.Equal("Body shop estimate", estimate.Description);
        }

        [Fact]
        public void EvidencePendingUpdateMarksTheItemsOnTheServer()
        {
            ServiceResult ignored;
            List<DeclaredEvidenceItem> items;
            // Fetches the items of docket A-26000102, party 2, so the pending update sends what
            // the server declared.
            new DeclaredEvidenceService(User, Password, Cocode, "A-26000102", "2", DownloadSettings(out ignored)).CallWebService(out items, NewAction());
            int marked;

            ServiceResult result = new EvidenceUploadPendingService(User, Password, Cocode, "A-26000102", items).CallWebService(out marked, NewAction());

            Assert.Equal(StatusType.SUCCESS, result.Status);
            Assert.Equal(1, marked);
            // The hub reports the item's new status, which shows the update reached the server.
            Assert.Equal("InProgress", EvidenceHub.EvidenceStatus("A-26000102", "9011"));
        }

        [Fact]
        public void SubroTransmitSendsEvidenceAndCaseAssociations()
        {
            var metaData = new AFDocumentMetaData { Cocode = Cocode, Guid = Guid.NewGuid().ToString(), ClaimNumber = "SUB-1001-77",
                AppDomain = ApplicationDomain.SUBROGATION, AppSubDomain = ApplicationSubDomain.LEGACY, ExternalFilePayloadLocation = "1001/doc.pdf" };
            metaData.SetEvidenceItems(new List<EvidenceItem> { new EvidenceItem { Code = "DL" }, new EvidenceItem { Code = "OT", Description = "Tow receipt" } });
            // Only 5001 is Selected, yet both ids appear in the sent request, so every association
            // is sent whether selected or not.
            metaData.SetCaseAssociations(new List<SubroCase> { new SubroCase { UniqueCaseId = 5001, Selected = true }, new SubroCase { UniqueCaseId = 5002 } });
            int processed;

            ServiceResult result = new SubroTransmitService(User, Password, metaData).CallWebService(out processed, NewAction());

            Assert.Equal(StatusType.SUCCESS, result.Status);
            Assert.Equal(2, processed);
            // Picks the recorded request carrying this test's GUID, because the hub may hold
            // requests from other tests. The domain and sub-domain are sent together as
            // "SUBROGATION-LEGACY".
            var sent = EvidenceHub.Recorded("subroTransmitEvidence").Single(o => o.Descendants().Any(e => e.Name.LocalName == "guid" && e.Value == metaData.Guid));
            Assert.Equal(new[] { "5001", "5002" }, sent.Descendants().Where(e => e.Name.LocalName == "caseUniqueId").Select(e => e.Value));
            Assert.Contains(sent.Descendants(), e => e.Name.LocalName == "evidenceDescription" && e.Value == "Tow receipt");
            Assert.Contains(sent.Descendants(), e => e.Name.LocalName == "applicationDomain" && e.Value == "SUBROGATION-LEGACY");
        }

        private static AFDocumentMetaData OlfMetaData(string party)
        {
            // The party is the only difference between the OLF cases: party 1 transmits and party
            // 2 is rejected.
            var metaData = new AFDocumentMetaData { Cocode = Cocode, Guid = Guid.NewGuid().ToString(), DocketNumber = "A-26000103", PartyNumber = party,
                AppDomain = ApplicationDomain.ARBITRATION, AppSubDomain = ApplicationSubDomain.LEGACY };
            metaData.SetEvidenceItems(new List<DeclaredEvidenceItem> { new DeclaredEvidenceItem { DeclaredEvidenceId = 9021, EvidenceType = new BasicDocumentType { DocumentType = "AP" } } });
            return metaData;
        }

        [Fact]
        public void OlfTransmitSendsDeclaredEvidenceWhichTheServerThenHasReceived()
        {
            AFDocumentMetaData metaData = OlfMetaData("1");
            int processed;

            ServiceResult result = new OlfTransmitService(User, Password, metaData).CallWebService(out processed, NewAction());

            Assert.Equal(StatusType.SUCCESS, result.Status);
            Assert.Equal(1, processed);
            // After the transmit, the hub reports evidence 9021 as received ("Yes").
            Assert.Equal("Yes", EvidenceHub.EvidenceStatus("A-26000103", "9021"));
            Assert.Single(EvidenceHub.Recorded("olfTransmitEvidence"), o => o.Descendants().Any(e => e.Name.LocalName == "guid" && e.Value == metaData.Guid));
        }

        [Fact]
        public void OlfTransmitForAPartyOfAnotherCompanyIsADataError()
        {
            int processed;

            ServiceResult result = new OlfTransmitService(User, Password, OlfMetaData("2")).CallWebService(out processed, NewAction());

            Assert.Equal(StatusType.ERROR, result.Status);
            // A rejected party is reported as an APPLICATION error, not as an authentication
            // failure.
            Assert.Equal(WebServiceErrorTypes.APPLICATION, result.WebServiceError);
            Assert.Contains("Data Error - Party 2 of docket A-26000103", result.ErrorMessage);
        }

        [Fact]
        public void WrongPasswordFailsWithTheCredentialsMessage()
        {
            AFSettingsManager settings;
            var wrong = new NetworkCredential(string.Empty, "wrong").SecurePassword;

            ServiceResult result = new SettingsService(User, wrong, Cocode).CallWebService(out settings, NewAction());

            Assert.Equal(StatusType.ERROR, result.Status);
            Assert.Equal(WebServiceErrorTypes.AUTHENTICATION, result.WebServiceError);
            Assert.Contains("Invalid login credentials", result.ErrorMessage);
            // On failure the out settings are null, so callers must check the status before using
            // them.
            Assert.Null(settings);
        }

        [Fact]
        public void WrongPasswordOnPendingUpdateComesBackAsSoapFault()
        {
            int marked;
            var wrong = new NetworkCredential(string.Empty, "wrong").SecurePassword;

            ServiceResult result = new EvidenceUploadPendingService(User, wrong, Cocode, "A-26000101", null).CallWebService(out marked, NewAction());

            Assert.Equal(StatusType.ERROR, result.Status);
            // The error type is a flag set: this failure carries both SOAPFAULT and APPLICATION,
            // and Equal requires exactly those two.
            Assert.Equal(WebServiceErrorTypes.SOAPFAULT | WebServiceErrorTypes.APPLICATION, result.WebServiceError);
            Assert.Contains("Server Application Error - Invalid login credentials", result.ErrorMessage);
        }
    }
}
