<Form>
  <HiddenField Name="VIPCZ_YXFSCZ" />
  <XWSelectorEdit Name="vipno" DataField="vipno" />
  <Button Name="btnLoad" Text="btnLoadClick" />
  <TextLabel Name="ckrname" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sAtype" />
  <TextLabel Name="czqje" />
  <NumberEdit Name="je" DataField="je" />
  <TextLabel Name="yhje" />
  <TextLabel Name="czje" />
  <TextLabel Name="czhje" />
  <TextEdit Name="bz" DataField="bz" />
  <Button Name="__button1" Text="Same checks and submission as doConfirm" />
  <Button Name="__button2" Text="Checks the amount and card" />
</Form>
