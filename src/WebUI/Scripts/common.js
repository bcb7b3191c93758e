function fnconfirmation(msg) { return confirm(msg); }
function numeralsOnly(evt) { var c = evt.which ? evt.which : evt.keyCode; return c < 32 || (c >= 48 && c <= 57); }
function enableQueryViews() { var d = document.getElementById('radbillStatusby_0').checked; document.getElementById('byDate').style.display = d ? '' : 'none'; document.getElementById('byToken').style.display = d ? 'none' : ''; }
function calculateGrossAmoount() { var b = document.getElementById('BillInfo1_txtBillAmount'), d = document.getElementById('txtDeductions'); document.getElementById('txtGrossAmount').value = (+b.value || 0) + (+d.value || 0); }
function checkServiceGratuity() { document.getElementById('ddlDCRGType').value = document.getElementById('radService_1').checked ? 'D' : 'R'; }
function enableSanctionOrder(id) { var on = document.getElementById(id).value == '1'; document.getElementById('txtSanctionOrder').disabled = !on; document.getElementById('txtSanctionDate').disabled = !on; }
function ShowScrollPopup(url, key, unused, name, width, height) { window.open(url + '?KeyField=' + encodeURIComponent(key), name, 'scrollbars=yes,resizable=yes,width=' + width + ',height=' + height); }
