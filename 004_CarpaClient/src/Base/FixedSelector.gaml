<Form>
  <HiddenField Name="ReturnData" />
  <TextEdit Name="UserCode" />
  <TextEdit Name="Fullname" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="Dtype" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doBarcodeNotNull" />
  <Button Name="__button3" Text="doConfirm" />
</Form>
