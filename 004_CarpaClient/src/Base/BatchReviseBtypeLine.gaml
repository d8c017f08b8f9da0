<Form>
  <HPanel Name="revisedField" />
  <DropDownEdit Name="reviseFieldDrp" />
  <VPanel Name="detailVP" />
  <HPanel Name="areaText" />
  <XWSelectorEdit Name="areatypeid" />
  <HPanel Name="etypeText" />
  <XWSelectorEdit Name="etypeName" />
  <HPanel Name="buypriceText" />
  <DropDownEdit Name="buypriceDrp" />
  <HPanel Name="salepriceText" />
  <DropDownEdit Name="salepriceDrp" />
  <HPanel Name="limitdateText" />
  <RadioButtonList Name="isUseLimitRbtn" />
  <HPanel Name="limitdatenumText" />
  <NumberEdit Name="limitdatenum" />
  <HPanel Name="alertdateText" />
  <NumberEdit Name="alertdatenum" />
  <HPanel Name="billdateText" />
  <NumberEdit Name="billdatenum" />
  <HPanel Name="monthdayText" />
  <RadioButtonList Name="isUseRbtn" />
  <HPanel Name="monthdaynumText" />
  <NumberEdit Name="monthdaynum" />
  <HPanel Name="pricetrackText" />
  <RadioButtonList Name="priceTrackRbtn" />
  <HPanel Name="discountText" />
  <NumberEdit Name="discountNum" />
  <HPanel Name="commentText" />
  <MemoEdit Name="comment" />
  <VPanel Name="labelVP" />
  <Button Name="btnOk" Text="doConfirm" />
  <CloseButton Name="closebtn" />
</Form>
