<Form>
  <CheckBox Name="usercode" />
  <CheckBox Name="fullname" />
  <CheckBox Name="pycode" />
  <CheckBox Name="tel1" />
  <CheckBox Name="tel2" />
  <CheckBox Name="tel3" />
  <CheckBox Name="telandaddress" />
  <CheckBox Name="postcode" />
  <CheckBox Name="www" />
  <CheckBox Name="email" />
  <CheckBox Name="fax" />
  <CheckBox Name="areatypeid" />
  <CheckBox Name="taxnumber" />
  <CheckBox Name="bank" />
  <CheckBox Name="bankname" />
  <CheckBox Name="bankandacount" />
  <CheckBox Name="comment" />
  <CheckBox Name="etypeid" />
  <CheckBox Name="linkman1" />
  <CheckBox Name="linktel1" />
  <CheckBox Name="linkmobile1" />
  <CheckBox Name="linkman2" />
  <CheckBox Name="linktel2" />
  <CheckBox Name="linkmobile2" />
  <CheckBox Name="sheng" />
  <CheckBox Name="shi" />
  <CheckBox Name="xian" />
  <CheckBox Name="ckarlimittime" />
  <CheckBox Name="ckpaymentltime" />
  <CheckBox Name="salezekou" />
  <CheckBox Name="buyzekou" />
  <Button Name="btnOk" Text="doOk" />
</Form>
