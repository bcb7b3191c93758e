function fnconfirmation(msg) { return confirm(msg); }
function numeralsOnly(evt) { var c = evt.which ? evt.which : evt.keyCode; return c < 32 || (c >= 48 && c <= 57); }
function enableQueryViews() { var d = document.getElementById('radbillStatusby_0').checked; document.getElementById('byDate').style.display = d ? '' : 'none'; document.getElementById('byToken').style.display = d ? 'none' : ''; }
