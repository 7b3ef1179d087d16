// Shared client script of the pages.
// Navigates the current frame to url.
function Redirect(url) {
    window.location.href = url;
}
// Shows the report navigation after a report page loads.
function ShowNav() {
    var nav = document.getElementById('nav');
    if (nav) nav.style.display = '';
}
// Hides the search filter area of a list opened for one customer.
function hideFilter() {
    var f = document.getElementById('filter');
    if (f) f.style.display = 'none';
}
// Opens the assignment of a customer to a salesman.
function DisCus(id) {
    openDialog('DistributionCustomer.aspx?customerId=' + encodeURIComponent(id), 600, 450);
}
// Opens a picker window; the picker writes its choice back through window.opener.
function openDialog(url, w, h) {
    return window.open(url, '_blank', 'width=' + (w || 600) + ',height=' + (h || 450) + ',resizable=yes,scrollbars=yes');
}
// On a picker page (?pick=idField,nameField,...), hands the chosen record to the page that opened it:
// the first field gets the id, the others the name. Returns true where the page is no picker.
function pickBack(id, name, fields) {
    var m = /[?&]pick=([^&]*)/.exec(location.search);
    fields = m ? decodeURIComponent(m[1]) : fields;
    if (!fields || !window.opener) return true;
    var ids = fields.split(','), d = window.opener.document, e;
    for (var i = 0; i < ids.length; i++) {
        if ((e = d.getElementById(ids[i]))) {
            var v = i == 0 ? id : name;
            if (e.tagName == 'INPUT' || e.tagName == 'TEXTAREA') e.value = v; else e.innerHTML = v;
        }
    }
    window.close();
    return false;
}
