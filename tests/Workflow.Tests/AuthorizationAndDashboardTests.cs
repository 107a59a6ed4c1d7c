/*
 * Checks, on a Production copy of the host, that actions marked for authorization refuse any
 * request without an in-date token signed with the configured secret, while unmarked actions
 * answer anyone. It also checks that the Hangfire dashboard page is served to the test client.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Workflow.Tests
{
    [Collection("api")]
    public class AuthorizationAndDashboardTests
    {
        private readonly ApiFactory _factory;

        public AuthorizationAndDashboardTests(ApiFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// The token is valid for the hour before expires. The middleware allows no clock skew, so
        /// an expiry one minute in the past is already refused.
        /// </summary>
        private static string Token(string secret, DateTime expires)
        {
            return new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
            {
                IssuedAt = expires.AddHours(-1),
                NotBefore = expires.AddHours(-1),
                Expires = expires,
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(Encoding.UTF8.GetBytes(secret)), SecurityAlgorithms.HmacSha256)
            });
        }

        [Fact]
        public async Task OutsideDevelopment_MarkedActionsAskForAValidToken()
        {
            // WithWebHostBuilder builds a separate host, so switching to Production here leaves
            // the shared one in Development.
            var production = _factory.WithWebHostBuilder(b => b.UseEnvironment("Production"));
            var secret = production.Services.GetRequiredService<IConfiguration>()["ConnectionData:Secret"];

            async Task<HttpStatusCode> Send(string url, string token)
            {
                // A new client per call keeps one token from reaching the next request.
                var client = production.CreateClient();
                if (token != null)
                    client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
                return (await client.GetAsync(url)).StatusCode;
            }

            const string marked = "api/PositionTasks/GetPositionTasksList";
            // The four calls send no token, a token signed with another key, an expired token and
            // a good one; only the last gets through.
            Assert.Equal(HttpStatusCode.Unauthorized, await Send(marked, null));
            Assert.Equal(HttpStatusCode.Unauthorized, await Send(marked, Token("another-secret-of-at-least-32-characters", DateTime.UtcNow.AddHours(1))));
            Assert.Equal(HttpStatusCode.Unauthorized, await Send(marked, Token(secret, DateTime.UtcNow.AddMinutes(-1))));
            Assert.Equal(HttpStatusCode.OK, await Send(marked, Token(secret, DateTime.UtcNow.AddHours(1))));
            Assert.Equal(HttpStatusCode.OK, await Send("api/PositionTasks/GetAllByPosition/P1", null));
            Assert.Equal(HttpStatusCode.OK, await Send("api/AcademicActivityType", null));
        }

        [Fact]
        public async Task Dashboard_IsOpenToACallerThatIsNotLocal()
        {
            // The in-memory client has no remote address, so it counts as a caller that is not
            // local.
            var response = await _factory.CreateClient().GetAsync("dashboard");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("Hangfire Dashboard", await response.Content.ReadAsStringAsync());
        }
    }
}
