// A report's rows, as ReportJson.aspx gives them, in a report table: the rows, or the error.
function showReport(table, data) {
    if (data.Error) {
        table.insertAdjacentHTML('afterend', '<p class="rred">' + data.Emsg + '</p>');
        return;
    }
    if (!table.tHead.rows.length) table.tHead.innerHTML = data.fixedhead;
    data.AddedRows.forEach(function (row) {
        var line = table.tBodies[0].insertRow(-1);
        row.forEach(function (cell) { line.insertCell(-1).textContent = cell; });
    });
}

function loadReport(table, url) {
    var request = new XMLHttpRequest();
    request.onload = function () { showReport(table, JSON.parse(request.responseText)); };
    request.open('GET', url);
    request.send();
}
