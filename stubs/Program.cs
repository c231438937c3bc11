// Stand-ins for what cannot be had here, in one process on 127.0.0.1:
// SQL Server on 1433 (SqlServer.cs), SMTP on 2525 (Smtp.cs), the payment gateway's API and checkout page on 8081,
// and the SMS gateway on 8082, reached as the site's HTTP proxy. The mails and messages it was given are listed at
// GET /mails and GET /messages. It takes no money: a payment stays authorized until a test's own call captures it.
// Usage: Stubs <T-SQL script> <SQLite database file>
using System.Net;

SqlServer.Start(args[0], args[1]);
Smtp.Start(2525);
var orders = new Dictionary<string, Dictionary<string, string>>();
var payments = new Dictionary<string, Dictionary<string, object>>();
var messages = new List<object>();
var builder = WebApplication.CreateBuilder();
builder.Logging.ClearProviders();
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
builder.WebHost.UseUrls("http://127.0.0.1:8081", "http://127.0.0.1:8082");
var app = builder.Build();

app.MapPost("/orders", (Dictionary<string, System.Text.Json.JsonElement> order) =>
{
    lock (orders)
    {
        string id = "order_" + (orders.Count + 1);
        orders[id] = order.ToDictionary(f => f.Key, f => f.Value.ToString());
        orders[id]["OrderId"] = id;
        return Results.Json(new { OrderId = id, ReceiptNo = orders[id]["ReceiptNo"], Amount = order["Amount"].GetInt64(), CheckoutUrl = "http://127.0.0.1:8081/checkout" });
    }
});

app.MapPost("/checkout", (HttpRequest request) =>
{
    var form = request.Form;
    Dictionary<string, string> order;
    lock (orders) if (!orders.TryGetValue(form["order_id"].ToString(), out order)) return Results.NotFound();
    string Encode(string text) => WebUtility.HtmlEncode(text);
    string action = form["action"];
    if (string.IsNullOrEmpty(action))
        return Results.Content("<html><body><h1>Pay " + Encode(order["Description"]) + "</h1><p>Amount: " + Encode(order["Amount"]) + " paise</p>"
            + "<form method=\"post\" action=\"/checkout\"><input type=\"hidden\" name=\"order_id\" value=\"" + Encode(order["OrderId"]) + "\" />"
            + "<button name=\"action\" value=\"pay\">Pay</button> <button name=\"action\" value=\"cancel\">Cancel</button></form></body></html>", "text/html");
    var fields = new Dictionary<string, string>();
    lock (payments)
    {
        string id = "pay_" + (payments.Count + 1);
        payments[id] = new() { ["PaymentId"] = id, ["OrderId"] = order["OrderId"], ["ReceiptNo"] = order["ReceiptNo"], ["Amount"] = long.Parse(order["Amount"]), ["Status"] = action == "pay" ? "authorized" : "failed" };
        if (action == "pay") { fields["razorpay_payment_id"] = id; fields["razorpay_order_id"] = order["OrderId"]; }
        else
        {
            fields["error[code]"] = "BAD_REQUEST_ERROR";
            fields["error[description]"] = "Payment cancelled by the customer";
            fields["error[metadata]"] = System.Text.Json.JsonSerializer.Serialize(new { payment_id = id, order_id = order["OrderId"] });
        }
    }
    return Results.Content("<html><body onload=\"document.forms[0].submit()\"><form method=\"post\" action=\"" + Encode(order["CallbackUrl"]) + "\">"
        + string.Concat(fields.Select(f => "<input type=\"hidden\" name=\"" + Encode(f.Key) + "\" value=\"" + Encode(f.Value) + "\" />")) + "</form></body></html>", "text/html");
});

app.MapGet("/payments/{id}", (string id) => { lock (payments) return payments.TryGetValue(id, out var p) ? Results.Json(p) : Results.NotFound(); });
app.MapPost("/payments/{id}/capture", (string id) =>
{
    lock (payments)
    {
        if (!payments.TryGetValue(id, out var p)) return Results.NotFound();
        p["Status"] = "captured";
        return Results.Json(p);
    }
});

app.MapGet("/api/mt/SendSMS", (string number, string senderid, string text) =>
{
    lock (messages) messages.Add(new { Number = number, SenderId = senderid, Text = text });
    return Results.Json(new { ErrorCode = "000", ErrorMessage = "Done", JobId = messages.Count.ToString() });
});
app.MapGet("/messages", () => { lock (messages) return Results.Json(messages.ToArray()); });
app.MapGet("/mails", () => { lock (Smtp.Mails) return Results.Json(Smtp.Mails.ToArray()); });
app.Run();
