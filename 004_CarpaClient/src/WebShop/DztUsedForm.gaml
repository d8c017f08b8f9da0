<Form>
  <Button Name="__button1" Text="DownDztOrderClick" />
  <Button Name="__button2" Text="DownFeeOrderClick" />
  <Button Name="__button3" Text="UpPtypeCodeClick" />
  <Button Name="__button4" Text="UpPtypeQtyClick" />
</Form>
