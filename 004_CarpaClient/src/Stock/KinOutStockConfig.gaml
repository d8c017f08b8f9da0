<Form>
  <CheckBox Name="inAll" Text="Same as the outbound handler" DataField="inAll" />
  <CheckBox Name="cg" />
  <CheckBox Name="xsth" />
  <CheckBox Name="cxsth" />
  <CheckBox Name="lsth" />
  <CheckBox Name="by" />
  <CheckBox Name="tjdbrk" />
  <CheckBox Name="bjdbrk" />
  <CheckBox Name="czrk" />
  <CheckBox Name="hz" />
  <CheckBox Name="wtdxth" />
  <CheckBox Name="stdxsh" />
  <CheckBox Name="cghhrk" />
  <CheckBox Name="xshhrk" />
  <HPanel Name="wxpdbck" />
  <CheckBox Name="spwxck" />
  <CheckBox Name="innerInStock" />
  <CheckBox Name="OtherInStock" />
  <CheckBox Name="ZGinstock" />
  <CheckBox Name="SendPtypeBack" />
  <CheckBox Name="outAll" Text="Select-all for outbound types" DataField="outAll" />
  <CheckBox Name="xs" />
  <CheckBox Name="ls" />
  <CheckBox Name="cxs" />
  <CheckBox Name="cgth" />
  <CheckBox Name="bs" />
  <CheckBox Name="tjdbck" />
  <CheckBox Name="bjdbck" />
  <CheckBox Name="czck" />
  <HPanel Name="showZs" />
  <CheckBox Name="zs" />
  <CheckBox Name="wtdxfh" />
  <CheckBox Name="stdxth" />
  <CheckBox Name="cghhck" />
  <CheckBox Name="xshhck" />
  <HPanel Name="wxpdbrk" />
  <CheckBox Name="spwxrk" />
  <HPanel Name="zjghck1" />
  <CheckBox Name="zjghck" />
  <HPanel Name="wxck" />
  <CheckBox Name="wxd" />
  <HPanel Name="smwxck" />
  <CheckBox Name="smwxd" />
  <CheckBox Name="integralOut" />
  <HPanel Name="innerOutStockPlanel" />
  <CheckBox Name="innerOutStock" />
  <CheckBox Name="OtherOutStock" />
  <CheckBox Name="SendPtypeOutStock" />
  <CheckBox Name="ZGback" />
  <CheckBox Name="shownqty" />
  <CheckBox Name="showinstock" />
  <CheckBox Name="showoutstock" />
  <CheckBox Name="showstock" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
