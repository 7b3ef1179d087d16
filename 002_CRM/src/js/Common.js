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
