<Form>
  <TextEdit Name="CouponCode" />
  <Button Name="__button1" Text="An empty code is ignored" />
  <Button Name="__button2" Text="doCancel" />
</Form>
